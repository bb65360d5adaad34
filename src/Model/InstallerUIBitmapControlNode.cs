/*
 * Wraps a Bitmap control under a Bitmap property and returns that same instance as
 * InstallerControl.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIBitmapControlNode : IInstallerUIControlNode
    {
        public IInstallerUIControl InstallerControl => Bitmap;
        public InstallerUIBitmapControl Bitmap { get; set; } = new InstallerUIBitmapControl();
    }
}
