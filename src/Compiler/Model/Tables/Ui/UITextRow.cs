namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/uitext-table

/// <summary>
/// Specifies the text for user interface elements.
/// </summary>
/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/uitext-table"/>
internal class UITextRow
{
	/// <summary>
	/// The unique key (identifier) of this UI element.
	/// </summary>
	public string Key { get; set; } = string.Empty;
	
	/// <summary>
	/// The text to display.
	/// </summary>
	public string Text { get; set; } = string.Empty;
	
	/// <summary>
	/// Key and Text are written in this order, separated by tabs.
	/// </summary>
	public override string ToString()
	{
		return $"{Key}\t{Text}";
	}
}
