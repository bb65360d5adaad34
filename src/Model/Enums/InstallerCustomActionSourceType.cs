namespace PelbeTor.Cli.Model.Enums;

/// <summary>
/// Each value combines a source kind with a target location, so these values are not independent
/// flags.
/// </summary>
public enum InstallerCustomActionSourceType
{
    // binary stored in the MSI database. You must set the SourceName field to the name of the file in the Windows Installer Binary table
    DllAsset = 1,

    // DLL previously deployed and resides in some location on the target machine.SourceName is the file’s FullPath
    DllDeployed = 17,

    // executable stored in MSI database. SourceName is the name of the file in the Windows Installer Binary table
    ExecutableAsset = 2,

    // executable previously deployed and resides on some location on the target machine. SourceName is the file’s FullPath
    ExecutableDeployed = 18,

    // executable previously deployed and resides in a folder on the target machine. The SourceName is the location of the folder containing the executable.
    ExecutableDeployedDirectory = 34,

    // executable is available somewhere on the target machine and can be run from there if set to a formatted field. The file is located from a registry location or as a property value
    ExecutablePath = 50,

    /// <summary>
    /// Same low bits as ExecutablePath, plus 1.
    /// </summary>
    Property = 51
}
