/*
 * A node that exposes its installer UI control through InstallerControl.
 */
namespace PelbeTor.Cli.Model.Interfaces;

public interface IInstallerUIControlNode
{
    IInstallerUIControl InstallerControl { get; }
}
