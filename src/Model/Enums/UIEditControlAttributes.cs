/*
 * Edit control flags. BiDi (224) is RTLRO | RightAligned | LeftScroll; MultiLine and Password are
 * separate high bits.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIEditControlAttributes
{
    Visible = 1,
    Enabled = 2,
    Sunken = 4,
    Integer = 16,
    BiDi = 224,
    RTLRO = 32,
    RightAligned = 64,
    LeftScroll = 128,
    MultiLine = 65536,
    Password = 2097152,
}
