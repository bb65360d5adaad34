/*
 * Wraps a Line control under a Line property and returns that same instance as InstallerControl.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Model
{
    public class InstallerUILineControlNode : IInstallerUIControlNode
    {
        public IInstallerUIControl InstallerControl => Line;
        public InstallerUILineControl Line { get; set; } = new InstallerUILineControl();
    }
}
