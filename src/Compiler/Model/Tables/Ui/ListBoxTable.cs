using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/listbox-table

/// <summary>
/// Represents an item in a listbox (a dropdown list with user-selectable options).
/// The item can only be set once (static item).
/// </summary>
/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/listbox-table"/>
internal class ListBoxRow
{
	/// <summary>
	/// Specifies the name of the listbox that this item is to appear in.
	/// </summary>
	public string Property { get; set; } = string.Empty;
	
	/// <summary>
	/// Specifies the order in which the listbox items are to appear.
	/// Dictates where the item will be placed in the selection list.
	/// </summary>
	public int Order { get; set; }
	
	/// <summary>
	/// Value of the item that is to be selected. Supports formatted values.
	/// </summary>

	public string Value { get; set; } = string.Empty;
	
	/// <summary>
	/// Specifies the text that appears in the listbox for this item.
	/// </summary>
	public string Text { get; set; } = string.Empty;
	
	/// <summary>
	/// Order is the second part of the key, so two items in the same listbox must not share an
	/// Order.
	/// </summary>
	public override string ToString()
	{
		return $"{Property}\t{Order}\t{Value}\t{Text}";
	}
}

internal class ListBoxTable : BaseTable<ListBoxRow>
{
    internal override string TableName => "ListBox";
    
    internal override string[] ColumnNames => ["Property", "Order", "Value", "Text"];

    /// <summary>
    /// "L64" marks Text as localizable, up to 64 characters.
    /// </summary>
    internal override string[] ColumnTypes => ["s72", "i2", "s64", "L64"];

    /// <summary>
    /// The key has two parts joined by a tab, and together they must be unique.
    /// </summary>
    internal override string TablePrimaryKey => "Property\tOrder";
    
    /// <summary>
    /// Loads the data for this table.
    /// This table currently stays empty.
    /// </summary>
    /// <param name="project">
    /// The project file that provides the settings to customize the table with.
    /// </param>
    /// <param name="database">
    /// The database's values.
    /// </param>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
    }
}
