/*
 * Environment variable scope: User (0) or System (1).
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerEnvironmentVariableType
{
    User,
    System,
}
