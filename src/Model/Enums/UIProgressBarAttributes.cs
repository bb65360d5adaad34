/*
 * Progress bar flags; Progress95 (65536) is a separate style bit.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIProgressBarAttributes
{
    Visible = 1,
    Sunken = 4,
    RTLRO = 32,
    Progress95 = 65536,
}
