using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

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
