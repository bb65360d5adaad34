/*
 * Extension on MsiDatabase that maps an install-time file location to the component that owns that
 * file. It returns the component of the first File row whose original name and component directory
 * path match those derived from targetDirectory plus target. It returns null, or throws when asked
 * to, if no row matches.
 */
using PelbeTor.Cli.Compiler.Model;
using PelbeTor.Cli.Compiler.Model.Tables;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Utilities.Msi;

internal static class ComponentFinder
{
    public static ComponentRow? FindComponent(this MsiDatabase database, InstallerProject project, string targetDirectory, string target, bool throwException = true)
    {
        // Example: Apps\[ProductName] and bin\a.dll with product name Foo give the path
        // Apps\Foo\bin and the file name a.dll.
        var fileTargetPath = (targetDirectory + '\\' + target)
            .Replace("[Manufacturer]", project.Package.Manufacturer)
            .Replace("[ProductName]", project.Package.ProductName)
            .Split("\\", StringSplitOptions.RemoveEmptyEntries)[..^1];
        var targetPath = string.Join('\\', fileTargetPath);
        
        var filename = Path.GetFileName(target.Replace('\\', Path.DirectorySeparatorChar));
        var file = database.FileTable.Rows.FirstOrDefault(x => x.OriginalFilename == filename && x.Component_?.Directory_.TargetPath == targetPath);
        if (file is null && throwException)
            throw new ApplicationException($"The resource in '{targetDirectory}' folder and '{target}' path was not found.");
        
        return file?.Component_;
    }
}
