/*
 * Scrollable text flags; BiDi (224) combines RTLRO, RightAligned and LeftScroll.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIScrollableTextAttributes
{
    Visible = 1,
    Enabled = 2,
    Sunken = 4,
    RTLRO = 32,
    RightAligned = 64,
    LeftScroll = 128,
    BiDi = 224,
}
