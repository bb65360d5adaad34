/*
 * Volume cost list flags. BiDi (224) is RTLRO | RightAligned | LeftScroll, and six volume-kind
 * bits plus ShowRollbackCost fill the high range.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIVolumeCostListAttributes
{
    Visible = 1,
    Sunken = 4,
    Enabled = 2,
    RTLRO = 32,
    RightAligned = 64,
    LeftScroll = 128,
    BiDi = 224,
    RemovableVolume = 65536,
    FixedVolume = 131072,
    RemoteVolume = 262144,
    CDROMVolume = 524288,
    RAMDiskVolume = 1048576,
    FloppyVolume = 2097152,
    ShowRollbackCost = 4194304,
}
