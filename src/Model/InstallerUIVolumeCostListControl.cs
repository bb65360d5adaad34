using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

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
