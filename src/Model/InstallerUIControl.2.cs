using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;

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

public class InstallerUIScrollableTextControl: InstallerUIControl<UIScrollableTextAttributes>
{
    public override string Type => "ScrollableText";

    /// <summary>
    /// Sunken draws the inset border around the text box.
    /// </summary>
    public override IEnumerable<UIScrollableTextAttributes> Attributes { get; set; } =
    [
        UIScrollableTextAttributes.Sunken,
        UIScrollableTextAttributes.Visible,
        UIScrollableTextAttributes.Enabled
    ];
}

public class InstallerUITextControl : InstallerUIControl<UITextControlAttributes>
{
    public override string Type => "Text";

    /// <summary>
    /// NoPrefix makes an ampersand show as itself instead of marking an access key, and Transparent
    /// lets the dialog background show through.
    /// </summary>
    public override IEnumerable<UITextControlAttributes> Attributes { get; set; } =
    [
        UITextControlAttributes.Visible,
        UITextControlAttributes.Enabled,
        UITextControlAttributes.NoPrefix,
        UITextControlAttributes.Transparent
    ];
}

/// <summary>
/// Wraps a text control so that code working through IInstallerUIControlNode can reach it as a
/// plain control.
/// </summary>
public class InstallerUITextControlNode : IInstallerUIControlNode
{
    public IInstallerUIControl InstallerControl => Text;

    public InstallerUITextControl Text { get; set; } = new();
}

public class InstallerUIVolumeCostListControl : InstallerUIControl<UIVolumeCostListAttributes>
{
    public override string Type => "VolumeCostList";

    /// <summary>
    /// FixedVolume and RemoteVolume pick which kinds of drives are listed, so taking one out hides
    /// those drives.
    /// </summary>
    public override IEnumerable<UIVolumeCostListAttributes> Attributes { get; set; } =
    [
        UIVolumeCostListAttributes.Sunken,
        UIVolumeCostListAttributes.Visible,
        UIVolumeCostListAttributes.Enabled,
        UIVolumeCostListAttributes.FixedVolume,
        UIVolumeCostListAttributes.RemoteVolume
    ];

}
