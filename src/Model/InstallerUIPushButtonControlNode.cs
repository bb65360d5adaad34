/*
 * Wraps a PushButton control under a PushButton property and returns that same instance as
 * InstallerControl.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIPushButtonControlNode : IInstallerUIControlNode
    {
        public IInstallerUIControl InstallerControl => PushButton;
        public InstallerUIPushButtonControl PushButton { get; set; } = new InstallerUIPushButtonControl();
    }
}
