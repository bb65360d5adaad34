/*
 * Creates shortcut rows for the project, each pointing either to an installed file or to a URI. A
 * file shortcut finds an existing File table row by folder and name and reuses that row's
 * component. A URI shortcut writes a .url file into the build's cab folder and adds a new file,
 * component and feature link for it. Every shortcut targets the default feature, and when any
 * exist, RemoveShortcuts and CreateShortcuts are added to the install sequence.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// The Windows Installer ShortCut table.
    /// </summary>
    /// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/shortcut-table">Shortcut Table</see>
    internal class ShortcutTable : BaseTable<ShortcutRow>
    {
        #region Internal members

        /// <inheritdoc />
        internal override string TableName => "Shortcut";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["Shortcut", "Directory_", "Name", "Component_", "Target", "Arguments", "Description", "Hotkey", "Icon_", "IconIndex", "ShowCmd", "WkDir", "DisplayResourceDLL", "DisplayResourceId", "DescriptionResourceDLL", "DescriptionResourceId"];
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "S72", "L128", "S72", "S72", "S255", "L255", "I2", "S72", "I2", "I2", "S72", "S255", "I2", "S255", "I2"];
        /// <inheritdoc />
        internal override string TablePrimaryKey => "Shortcut";

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            // In preview mode no shortcut rows or sequence actions are produced, and no .url files
            // are written to disk.
            if (Program.PreviewMode)
            {
                return;
            }

            foreach (var shortcut in project.Shortcuts)
            {
                if (shortcut.IsUri)
                {
                    ConfigureUriTarget(project, database, shortcut);
                }
                else
                {
                    ConfigureFileTarget(project, database, shortcut);
                }
            }

            // Only added when there is at least one shortcut. RemoveShortcuts goes right after
            // InstallInitialize, and CreateShortcuts goes after InstallFiles.
            if (project.Shortcuts.Count > 0)
            { 
                database.InstallExecuteSequenceTable.InsertAfterInstallInitialize("RemoveShortcuts", string.Empty);
                database.InstallExecuteSequenceTable.InsertAfterInstallFiles("CreateShortcuts", string.Empty); 
            }
        }

        private static void ConfigureFileTarget(InstallerProject project, MsiDatabase database, InstallerShortcut shortcut)
        {
            var shortcutRowId = "shortcut".GetId();
            // Builds the target file's folder path. With TargetDirectory "Root\[ProductName]",
            // Target "bin\app.exe" and product name "Tool", the parts are Root, Tool, bin and
            // app.exe. Dropping the last part gives "Root\Tool\bin". Empty parts from doubled
            // separators are removed.
            var targetPath = string.Join(@"\", $"{shortcut.TargetDirectory}\\{shortcut.Target}".Replace("[Manufacturer]", project.Package.Manufacturer).Replace("[ProductName]", project.Package.ProductName).Split(@"\", StringSplitOptions.RemoveEmptyEntries)[..^1]);
            // Applies the same placeholder replacement to the shortcut's own folder but keeps
            // every part. An empty DirectorySubFolder adds nothing, so "Menu" plus "" gives
            // "Menu".
            var directory = string.Join(@"\", $"{shortcut.Directory}\\{shortcut.DirectorySubFolder}".Replace("[Manufacturer]", project.Package.Manufacturer).Replace("[ProductName]", project.Package.ProductName).Split(@"\", StringSplitOptions.RemoveEmptyEntries));

            // Backslashes are turned into the local separator so GetFileName takes the last part
            // on any platform; "bin\app.exe" yields "app.exe".
            var targetFileName = Path.GetFileName(shortcut.Target.Replace('\\', Path.DirectorySeparatorChar));
            // Requires a file row whose component folder path and original file name both match
            // exactly. If none does, the build fails with an exception.
            var targetFile = database.FileTable.Rows.FirstOrDefault(x => x.Component_?.Directory_.TargetPath == targetPath && x.OriginalFilename == targetFileName) ?? throw new ApplicationException($"The target file specified was not found: '{targetFileName}'. Check the symbolic directory and file name. For URIs the 'targetDirectory' must be empty.");
            // Target holds the default feature's key rather than a file path; under Windows
            // Installer rules this makes an advertised shortcut that launches the key path of its
            // component.
            var shortcutRow = new ShortcutRow()
            {
                Shortcut = shortcutRowId,
                Directory_ = DirectoryTable.CreateDirectoryChain(database, directory, targetFile.Component_),
                Name = shortcut.Name,
                Description = shortcut.Description,
                Arguments = shortcut.Arguments,
                Component_ = targetFile.Component_,
                Target = database.FeatureTable.DefaultFeature.Feature,
                Icon_ = shortcut.Icon,
                ShowCmd = (int?)shortcut.ShowMode
            };

            database.ShortcutTable.Rows.Add(shortcutRow);
        }

        private static void ConfigureUriTarget(InstallerProject project, MsiDatabase database, InstallerShortcut shortcut)
        {
            var shortcutRowId = "shortcut".GetId();
            var directory = string.Join(@"\", $"{shortcut.Directory}\\{shortcut.DirectorySubFolder}".Replace("[Manufacturer]", project.Package.Manufacturer).Replace("[ProductName]", project.Package.ProductName).Split(@"\", StringSplitOptions.RemoveEmptyEntries));

            // The .url file is named after the shortcut and holds an [InternetShortcut] section
            // with a single URL line. WriteAllText runs before Length is read below, so the
            // recorded size matches the written content.
            var uriFileInfo = new FileInfo(Path.Join(InstallerCompiler.BuildRootPath, "cab", shortcut.Name + ".url"));
            File.WriteAllText(uriFileInfo.FullName, $"[InternetShortcut]\r\nURL={shortcut.Target}");

            var fileRowId = "shortcut_file".GetId();
            // The file gets a new component of its own in INSTALLFOLDER, with a fresh GUID, the
            // 64-bit attribute and the file itself as key path. One id names both the file and its
            // component.
            var fileRow = new FileRow()
            {
                File = fileRowId,
                Component_ = new()
                {
                    Component = fileRowId,
                    ComponentId = Guid.NewGuid().ToMsiGuid(),
                    Directory_ = DirectoryTable.INSTALLFOLDER,
                    Attributes = (int)ComponentAttributes.ComponentAttributes64bit,
                    Condition = string.Empty,
                    KeyPath = fileRowId
                },
                FileName = uriFileInfo.Name.GetFileShortName(),
                FileSize = uriFileInfo.Length,
                Version = "1.0.0.0",
                Attributes = "512",
                FullPath = uriFileInfo.FullName,
                OriginalFilename = uriFileInfo.Name
            };

            // As for file targets, Target is the default feature's key; the shortcut's component
            // here is the new .url file's component.
            var shortcutRow = new ShortcutRow()
            {
                Shortcut = shortcutRowId,
                Directory_ = DirectoryTable.CreateDirectoryChain(database, directory, fileRow.Component_),
                Name = shortcut.Name,
                Description = shortcut.Description,
                Arguments = shortcut.Arguments,
                Component_ = fileRow.Component_,
                Target = database.FeatureTable.DefaultFeature.Feature,
                Icon_ = shortcut.Icon,
                ShowCmd = (int?)shortcut.ShowMode
            };

            // The file, its component and the component's link to the default feature are all
            // added here, because this component appears nowhere else in the tables.
            database.FileTable.Rows.Add(fileRow);
            database.ComponentTable.Rows.Add(fileRow.Component_);
            database.FeatureComponentsTable.Rows.Add(new FeatureComponentsRow()
            {
                Component_ = fileRow.Component_,
                Feature_ = database.FeatureTable.DefaultFeature
            });

            database.ShortcutTable.Rows.Add(shortcutRow);
        }

        #endregion
    }
}
