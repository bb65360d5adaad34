/*
 * One cleanup entry tied to a component, which by default acts on uninstall. ToString writes its
 * fields tab-separated, the component by its key and the install mode as an integer.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RemoveFileRow
    {
        public override string ToString()
        {
            return $"{FileKey}\t{Component_.Component}\t{FileName}\t{DirProperty}\t{(int)InstallMode}";
        }

        public string FileKey { get; set; } = string.Empty;

        public ComponentRow Component_ { get; set; } = new();

        public string FileName { get; set; } = string.Empty;

        public string DirProperty { get; set; } = string.Empty;

        public RemoveFileInstallMode InstallMode { get; set; } = RemoveFileInstallMode.msidbRemoveFileInstallModeOnRemove;
    }

}
