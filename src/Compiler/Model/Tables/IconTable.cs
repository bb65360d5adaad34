/*
 * Collects the .ico files used by the package, the shortcuts and the extensions, and copies them
 * into an icons folder on export. Load passes each icon source through AddIcon, which checks the
 * file, gives it a table name and records it. The name is then written back to the product icon
 * property, the shortcut or the extension. A dictionary keyed by full path makes each icon file
 * appear once, however many items use it.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class IconTable : BaseTable<IconRow>
{
    internal override string TableName => nameof(Tables.TableName.Icon);
    internal override string[] ColumnNames =>
    [
        nameof(IconRow.Name),
        nameof(IconRow.Data)
    ];
    internal override string[] ColumnTypes => [];
    internal override string TablePrimaryKey => nameof(IconRow.Name);

    /// <summary>
    /// Maps each full icon path to its table name, so a repeated source reuses the first name.
    /// </summary>
    private readonly Dictionary<string, string> _icons = [];

    public IconTable() : base() { }

    internal override void Load(InstallerProject project, MsiDatabase database)
    {

        // Install product icon.
        if (!string.IsNullOrEmpty(project.Package.ProductIconSource))
        {
            string pkgIcon = AddIcon(project, "package", project.Package.ProductIconSource);
            // ARPPRODUCTICON receives the icon name and is only added when a product icon source
            // is set.
            database.PropertyTable.Rows.Add(new PropertyRow { Property = "ARPPRODUCTICON", Value = pkgIcon });
        }

        // Install shortcut icons
        foreach (InstallerShortcut iShortcut in project.Shortcuts)
        {
            iShortcut.Icon = AddIcon(project, $"shortcut '{iShortcut.Name}'", iShortcut.IconSource);
        }

        // Install extension icon
        foreach (InstallerFileExtension iExtension in project.Extensions)
        {
            // Extension icons keep their original file name, which ExtensionTable uses to build
            // the DefaultIcon path.
            iExtension.Icon = AddIcon(project, $"extension '{iExtension.ProgramId}'", iExtension.IconSource, true);
        }

    }

    private string AddIcon(InstallerProject project, string resourceName, string iconSource, bool keepOriginalFileName = false)
    {

        // An empty source yields an empty name, so callers store empty without checking.
        if (string.IsNullOrEmpty(iconSource))
            return string.Empty;

        FileInfo fileInfo = new FileInfo(Path.Join(project.ProjectRootDirectory, iconSource));

        // The comparison is exact, so an uppercase .ICO extension is rejected.
        if (fileInfo.Extension != ".ico")
            throw new ApplicationException($"The 'IconSource' for {resourceName} must be an *.ico file: '{fileInfo.Name}'");

        if (!fileInfo.Exists)
            throw new ApplicationException($"The *.ico file for {resourceName} does not exist: '{fileInfo.FullName}'");

        // The cache is checked only after validation, so a repeated icon is still checked on each
        // call.
        if (_icons.ContainsKey(fileInfo.FullName))
            return _icons[fileInfo.FullName];

        // Unless the original name is kept, a generated ico id is prepended, e.g. logo.ico becomes
        // the id followed by logo.ico.
        string msiName = keepOriginalFileName ? fileInfo.Name : StringExtensions.GetId("ico", 8) + fileInfo.Name;

        Rows.Add(new IconRow()
        {
            Name = msiName,
            FullPath = fileInfo.FullName
        });

        _icons.Add(fileInfo.FullName, msiName);

        return msiName;

    }

    internal override void Export(string path, bool skip = false)
    {
        if (skip) return;
        // Copy icons
        foreach (IconRow row in Rows)
        {
            // The copy does not overwrite, so a same-named file already in the icons folder makes
            // export throw. The icons folder must already exist.
            File.Copy(row.FullPath, Path.Join(path, "icons", row.Name), false);
        }

    }
}
