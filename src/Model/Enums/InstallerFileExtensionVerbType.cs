/*
 * Verbs for a file-extension registration, implicitly numbered 0–4.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerFileExtensionVerbType
{
    Edit,
    Open,
    Print,
    PrintTo,
    Read,
}
