/*
 * Base control attribute flags: Visible (1) and Sunken (4).
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UIControlAttributes
{
    Visible = 1,
    Sunken = 4,
}
