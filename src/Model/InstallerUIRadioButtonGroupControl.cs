using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

public class InstallerUIRadioButtonGroupControl : InstallerUIControl<UIRadioButtonGroupAttributes>
{
    public override string Type => "RadioButtonGroup";

    /// <summary>
    /// The defaults apply only when the project description does not set its own attributes list; a
    /// set list replaces them rather than adding to them.
    /// </summary>
    public override IEnumerable<UIRadioButtonGroupAttributes> Attributes { get; set; } =
    [
        UIRadioButtonGroupAttributes.Visible,
        UIRadioButtonGroupAttributes.Enabled
    ];


    /// <summary>
    /// Each item becomes one option of this group, and its Value is what the group reports once
    /// that option is picked.
    /// </summary>
    public List<InstallerUIRadioButtonItemControl> Items { get; set; } = [];
}

/// <summary>
/// X, Y, Width and Height place the option inside its group; they are not dialog coordinates.
/// </summary>
public class InstallerUIRadioButtonItemControl
{
    public int X { get; set; }

    public int Y { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public string Text { get; set; } = string.Empty;

    public string Value { get; set; } = string.Empty;

    public string Help { get; set; } = string.Empty;
}
