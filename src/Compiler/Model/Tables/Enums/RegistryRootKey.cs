/*
 * Windows Installer registry root codes 0–3, with None = -1 meaning no root.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum RegistryRootKey
{
    None = -1,
    msidbRegistryRootClassesRoot = 0,
    msidbRegistryRootCurrentUser = 1,
    msidbRegistryRootLocalMachine = 2,
    msidbRegistryRootUsers = 3,
}
