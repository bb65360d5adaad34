/*
 * Directory combo flags. BiDi (224) is RTLRO | RightAligned | LeftScroll, and the six volume-kind
 * bits start at 65536.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIDirectoryComboAttributes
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
    Indirect = 8,
    RemoteVolume = 262144,
    CDROMVolume = 524288,
    RAMDiskVolume = 1048576,
    FloppyVolume = 2097152,
}
