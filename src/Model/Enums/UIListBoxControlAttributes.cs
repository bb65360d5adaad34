/*
 * List box flags. BiDi (224) is RTLRO | RightAligned | LeftScroll, and Sorted and UsersLanguage
 * are separate high bits.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIListBoxControlAttributes
{
    Visible = 1,
    Enabled = 2,
    Sunken = 4,
    Indirect = 8,
    IntegerControl = 16,
    BiDi = 224,
    RTLRO = 32,
    RightAligned = 64,
    LeftScroll = 128,
    Sorted = 65536,
    UsersLanguage = 1048576,
}
