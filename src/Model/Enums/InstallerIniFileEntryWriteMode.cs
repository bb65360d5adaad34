/*
 * INI write modes; value 2 is skipped and CreateOrAppend is explicitly 3.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerIniFileEntryWriteMode
{
    CreateOrUpdate,
    CreateIfNotExists,
    CreateOrAppend = 3,
}
