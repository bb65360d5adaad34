/*
 * Path edit control attribute values, each a distinct power of two.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum UIPathEditControlAttributes
{
    Visible = 1,
    Enabled = 2,
    Sunken = 4,
    Indirect = 8,
    RTLRO = 32,
    RightAligned = 64,
}
