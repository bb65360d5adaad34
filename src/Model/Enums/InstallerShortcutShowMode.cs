/*
 * Shortcut window show modes with the explicit values 1, 3 and 7.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerShortcutShowMode
{
    Normal = 1,
    Maximized = 3,
    Minimized = 7,
}
