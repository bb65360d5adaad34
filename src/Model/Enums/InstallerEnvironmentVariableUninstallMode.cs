/*
 * What uninstall does with an environment variable: Remove (0) or Leave (1).
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerEnvironmentVariableUninstallMode
{
    Remove,
    Leave,
}
