/*
 * How an environment variable is written on install, implicitly numbered 0–4.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerEnvironmentVariableInstallMode
{
    CreateOrReplace,
    CreateOrInsertAtStart,
    CreateOrInsertAtEnd,
    CreateIfNotExists,
    Remove,
}
