/*
 * Icon control flags; Stretched is 0, and IconSize48 equals IconSize16 | IconSize32.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIControlIconAttributes
{
    Visible = 1,
    Sunken = 4,
    Stretched = 0,
    FixedSize = 1048576,
    IconSize16 = 2097152,
    IconSize32 = 4194304,
    IconSize48 = 6291456,
}
