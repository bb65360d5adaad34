using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/radiobutton-table

/// <summary>
/// Lists the radio buttons that are possible values for a user to choose from.
/// Groups with the same Property can only have one active radio button.
/// </summary>
/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/radiobutton-table"/>
internal class RadioButtonRow
{
	/// <summary>
	/// This radio button's group, an additional Property value, by which to group radio buttons together within the same list.
	/// </summary>
	public string Property { get; set; } = string.Empty;
	
	/// <summary>
	/// The order of the item within the radio button group.
	/// </summary>
	public int Order { get; set; }
	
	/// <summary>
	/// The value that sets the Property when this radio button is selected. This value supports formatted data.
	/// </summary>
	public string Value { get; set; } = string.Empty;
	
	/// <summary>
	/// The horizontal position of the radio button.
	/// Positions must be set consistently within a given radio button group.
	/// </summary>
	public int X { get; set; }
	
	/// <summary>
	/// The vertical position of the radio button.
	/// Positions must be set consistently within a given radio button group.
	/// </summary>
	public int Y { get; set; }
	
	/// <summary>
	/// The width of the radio button.
	/// Positions must be set consistently within a given radio button group.
	/// </summary>
	public int Width { get; set; }
	
	/// <summary>
	/// The height of the radio button.
	/// Positions must be set consistently within a given radio button group.
	/// </summary>
	public int Height { get; set; }
	
	/// <summary>
	/// The text to appear to the right of the radio button.
	/// If the text doesn't fit in the space available, then it is truncated when displayed.
	/// </summary>
	public string Text { get; set; } = string.Empty;
	
	/// <summary>
	/// The help strings used with this radio button.
	/// </summary>
	public string Help { get; set; } = string.Empty;
	

	public override string ToString()
	{
		return $"{Property}\t{Order}\t{Value}\t{X}\t{Y}\t{Width}\t{Height}\t{Text}\t{Help}";
	}
}

internal class RadioButtonTable : BaseTable<RadioButtonRow>
{
    internal override string TableName => "RadioButton";
    
    internal override string[] ColumnNames => ["Property", "Order", "Value", "X", "Y", "Width", "Height", "Text", "Help"];

    /// <summary>
    /// "L0" gives Text a localizable string with no length limit, and Help is a localizable string
    /// of up to 50 characters.
    /// </summary>
    internal override string[] ColumnTypes => ["s72", "i2", "s64", "i2", "i2", "i2", "i2", "L0", "L50"];

    internal override string TablePrimaryKey => "Property\tOrder";
    
    /// <summary>
    /// Loads the data for this table from the radio button groups of the project's dialogs.
    /// </summary>
    /// <param name="project">
    /// The project file that provides the settings to customize the table with.
    /// </param>
    /// <param name="database">
    /// The database's values.
    /// </param>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
	    // The Cast throws if a control whose Type is "RadioButtonGroup" is not an
	    // InstallerUIRadioButtonGroupControl.
	    foreach (var control in project.ResolvedDialogs
		             .SelectMany(x => x.Controls)
		             .Where(x => x.Type == "RadioButtonGroup")
		             .Cast<InstallerUIRadioButtonGroupControl>())
	    {
		    // Order starts at 1 and follows the order of the items, so the first item gets Order 1
		    // and the third gets Order 3.
		    for (var i = 1; i <= control.Items.Count; i++)
        	{
        		var setting = control.Items[i - 1];
        
        		// All items share control.Property, so two groups with the same Property would
        		// create rows with the same key.
        		Rows.Add(new RadioButtonRow
        		{
        			Property = control.Property,
        			Order = i,
        			Value = setting.Value,
        			X = setting.X,
        			Y = setting.Y,
        			Width = setting.Width,
        			Height = setting.Height,
        			Text = setting.Text,
        			Help = setting.Help
        		});
        	}
	    }
    }
}
