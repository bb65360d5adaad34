/*
 * Remove-file install modes; OnBoth (3) is OnInstall (1) plus OnRemove (2).
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum RemoveFileInstallMode
{
    msidbRemoveFileInstallModeOnInstall = 1,
    msidbRemoveFileInstallModeOnRemove = 2,
    msidbRemoveFileInstallModeOnBoth = 3,
}
