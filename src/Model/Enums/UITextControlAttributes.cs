/*
 * Text control flags with a uint base. Each member is a distinct single bit, listed out of numeric
 * order.
 */
namespace PelbeTor.Cli.Model.Enums;

[Flags]
public enum UITextControlAttributes : uint
{
    Visible = 1,
    Enabled = 2,
    FormatSize = 524288,
    NoPrefix = 131072,
    NoWrap = 262144,
    Password = 2097152,
    Transparent = 65536,
    UsersLanguage = 1048576,
}
