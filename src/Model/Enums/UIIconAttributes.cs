/*
 * Icon attribute flags; IconSizeStretch (6291456) is IconSize32x32 | IconSize48x48.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIIconAttributes
{
    Visible = 1,
    Sunken = 4,
    FixedSize = 1048576,
    IconSize32x32 = 2097152,
    IconSize48x48 = 4194304,
    IconSizeStretch = 6291456,
}
