/*
 * Whether an INI entry is read when it exists, or ignored.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerIniFileEntryReadMode
{
    ReadIfExists,
    Ignore,
}
