/*
 * Push-button attribute bits; IconSize48x48 (6291456) equals IconSize16x16 plus IconSize32x32.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui.Enums;

internal enum PushButtonAttributes
{
    Hidden = 1,
    Disable = 2,
    Icon = 524288,
    IconSize16x16 = 2097152,
    IconSize32x32 = 4194304,
    IconSize48x48 = 6291456,
    ElevationShield = 8388608,
}
