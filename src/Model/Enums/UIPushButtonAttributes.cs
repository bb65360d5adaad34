/*
 * Push-button flags. Stretched and FirstImage are both 0, and IconSize48 (6291456) equals
 * IconSize16 | IconSize32.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIPushButtonAttributes
{
    Sunken = 4,
    Visible = 1,
    Enabled = 2,
    RTLRO = 32,
    Bitmap = 262144,
    Icon = 524288,
    Stretched = 0,
    FixedSize = 1048576,
    FirstImage = 0,
    IconSize16 = 2097152,
    IconSize32 = 4194304,
    IconSize48 = 6291456,
    ElevationShield = 8388608,
}
