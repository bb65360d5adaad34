using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Model;

/// <summary>
/// Wraps a text control so that code working through IInstallerUIControlNode can reach it as a
/// plain control.
/// </summary>
public class InstallerUITextControlNode : IInstallerUIControlNode
{
    public IInstallerUIControl InstallerControl => Text;

    public InstallerUITextControl Text { get; set; } = new();
}
