/*
 * Bitmap control attribute bits, combinable because the enum is marked Flags.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIBitmapControlAttributes
{
    Visible = 1,
    Sunken = 4,
    FixedSize = 1048576,
}
