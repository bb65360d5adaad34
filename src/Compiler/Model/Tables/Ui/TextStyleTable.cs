using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/textstyle-table

/// <summary>
/// Describes a font used for text in the Text, PushButton, Radio Button, and Static Controls.
/// </summary>
/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/textstyle-table"/>
internal class TextStyleRow
{
	/// <summary>
	/// Unique token for this font. Should be a uniquely prefixed "PelbeTor_Font_[Type]" as `Type` is always
	/// used as the work "Font" is a registered MSI keyword.
	/// </summary>
	public string TextStyle { get; set; } = string.Empty;
	
	/// <summary>
	/// The face name of this font.
	/// </summary>
	public string FaceName { get; set; } = string.Empty;
	
	/// <summary>
	/// The locale-independent size of this font.
	/// Built-in names are: PelbeTor_Font_Normal, PelbeTor_Font_Bigger, PelbeTor_Font_Title
	/// </summary>
	public int Size { get; set; }
	
	/// <summary>
	/// Optional.
	/// The color of this font represented as an RGB value.
	/// </summary>
	public int? Color { get; set; }
	
	/// <summary>
	/// Optional.
	/// This is a bit field, with a bit set to indicate the property is enabled.
	/// From least significant to most significant: (1) Bold, (2) Italic, (4) Underline, (8) Strike.
	/// Default = 0.
	/// </summary>
	public int StyleBits { get; set; } = 0;

	/// <summary>
	/// When Color is null it interpolates as an empty field, which leaves the nullable "I4" column
	/// empty.
	/// </summary>
	public override string ToString()
	{
		return $"{TextStyle}\t{FaceName}\t{Size}\t{Color}\t{StyleBits}";
	}
}

internal class TextStyleTable : BaseTable<TextStyleRow>
{
	/// <summary>
	/// The default font to use when displaying labels.
	/// </summary>
	public const string DefaultUIFont = "PelbeTor_Font_Normal";
	
    internal override string TableName => "TextStyle";
    
    internal override string[] ColumnNames => ["TextStyle", "FaceName", "Size", "Color", "StyleBits"];

    /// <summary>
    /// Size is a required "i2", while Color and StyleBits are nullable.
    /// </summary>
    internal override string[] ColumnTypes => ["s72", "s32", "i2", "I4", "I2"];

    internal override string TablePrimaryKey => "TextStyle";
    
    /// <summary>
    /// Loads the data for this table.
    /// These are hard-coded values.
    /// In the future, they might be configurable.
    /// </summary>
    /// <param name="project">
    /// The project file that provides the settings to customize the table with.
    /// </param>
    /// <param name="database">
    /// The database's values.
    /// </param>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
	    Rows.AddRange(
	    [
		    new TextStyleRow()
		    {
			    // Other code can point at this name through DefaultUIFont, so renaming the row
			    // means changing the constant too.
			    TextStyle = DefaultUIFont,
			    FaceName = "Tahoma",
			    Size = 8
		    },
		    new()
		    {
			    TextStyle = "PelbeTor_Font_Bigger",
			    FaceName = "Tahoma",
			    Size = 12
		    },
		    new()
		    {
			    TextStyle = "PelbeTor_Font_Title",
			    FaceName = "Tahoma",
			    Size = 9,
			    StyleBits = 1
		    }
	    ]);
    }
}
