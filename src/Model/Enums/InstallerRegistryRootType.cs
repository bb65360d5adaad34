/*
 * Registry roots: 0–3 name four hives, and -1 stands for current user or local machine.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerRegistryRootType
{
    CurrentUserOrLocalMachine = -1,
    ClassesRoot = 0,
    CurrentUser = 1,
    LocalMachine = 2,
    Users = 3,
}
