/*
 * Radio group flags. IconSizeStretched (6291456) is IconSize32 | IconSize48, so a test for either
 * smaller size also matches it.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIRadioButtonGroupAttributes
{
    Visible = 1,
    Enabled = 2,
    Sunken = 4,
    Indirect = 8,
    Integer = 16,
    RTLRO = 32,
    RightAligned = 64,
    PushLike = 131072,
    Bitmap = 262144,
    Icon = 524288,
    FixedSize = 1048576,
    IconSize32 = 2097152,
    IconSize48 = 4194304,
    IconSizeStretched = 6291456,
    HasBorder = 16777216,
}
