/*
 * Builds File and Component rows from the project's file sources, then numbers the files and
 * stages them for the cabinet. Load expands each source into one file or all files under a
 * directory, skips missing or excluded files, and gives each file its own component, whose
 * directory comes from DirectoryTable. Files under a UserProfile directory also get an HKCU
 * registry value, which becomes their component key path. ExportCabFiles numbers files in key
 * order before copying them. SetSequences numbers them in list order and stores the count in the
 * first Media row, so that row must already exist.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;
using PelbeTor.Cli.Utilities.Windows.MakeCab;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class FileTable : BaseTable<FileRow>
{
    internal override string TableName => nameof(Tables.TableName.File);
    internal override string TablePrimaryKey => nameof(FileRow.File);
    internal override string[] ColumnNames =>
    [
        nameof(FileRow.File),
        nameof(FileRow.Component_),
        nameof(FileRow.FileName),
        nameof(FileRow.FileSize),
        nameof(FileRow.Version),
        nameof(FileRow.Language),
        nameof(FileRow.Attributes),
        nameof(FileRow.Sequence),
    ];
    internal override string[] ColumnTypes => [ ColumnType.s72, ColumnType.s72, ColumnType.l255, ColumnType.i4, ColumnType.S72, ColumnType.S20, ColumnType.I2, ColumnType.i4 ];


    internal override void Load(InstallerProject project, MsiDatabase database)
    {

        foreach (InstallerFile iFile in project.Files)
        {

            // Source paths are taken relative to the project root directory.
            string source = Path.Join(project.ProjectRootDirectory, iFile.Source);

            PathType sourcePathType = source.GetPathType();

            if (sourcePathType == PathType.Directory || sourcePathType == PathType.File)
            {

                IEnumerable<string> files = [];

                if (sourcePathType == PathType.Directory)
                {
                    // Directory sources take every file in all subdirectories.
                    files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
                }

                if (sourcePathType == PathType.File)
                {
                    files = [source];
                }

                foreach (string file in files)
                {

                    // A listed path that no longer exists only produces a warning and is skipped.
                    if (!File.Exists(file))
                    {
                        Log.Warning($"The file '{file}' does not exists.");
                        continue;
                    }

                    FileInfo fileInfo = new FileInfo(file);

                    // Exclusion applies per source entry, so the same file may still be added
                    // through another entry.
                    if (iFile.Exclude.IsFileOrDirectoryExcluded(project, iFile, fileInfo))
                    {
                        Log.Warning($"The file or directory '{file}' was ignored because is listed as excluded. It can still be added by other source entry.");
                        continue;
                    }

                    // One id serves as file key, component key and key path, tying each file to a
                    // component of its own. Sequence stays 0 until ExportCabFiles or SetSequences
                    // numbers the rows.
                    string fileKey = StringExtensions.GetId("file_directory", 30);
                    FileRow fileRow = new()
                    {
                        File = fileKey,
                        Component_ = new ComponentRow()
                        {
                            Component = fileKey,
                            ComponentId = Guid.NewGuid().ToMsiGuid(),
                            Attributes = (int)ComponentAttributes.ComponentAttributes64bit,
                            Condition = string.Empty,
                            KeyPath = fileKey
                        },
                        FileSize = fileInfo.Length,
                        Version = fileInfo.FullName.GetFileVersion(),
                        Attributes = "512",
                        Sequence = 0,
                        FullPath = file,
                        OriginalFilename = fileInfo.Name
                    };

                    // The directory is resolved first because the UserProfile check below reads
                    // its TargetPath.
                    fileRow.Component_.Directory_ = DirectoryTable.GetDirectory(project, database, iFile, fileInfo);
                    // A single-file source with a Target takes the target's file name, after
                    // backslashes become the platform separator so GetFileName can split it. For
                    // example, Target bin\app.exe gives app.exe. Otherwise the source file's own
                    // name is used, and both pass through GetFileShortName.
                    fileRow.FileName = sourcePathType == PathType.File && !string.IsNullOrEmpty(iFile.Target) ? Path.GetFileName(iFile.Target.Replace('\\', Path.DirectorySeparatorChar)).GetFileShortName() : Path.GetFileName(file).GetFileShortName();

                    fileRow.TargetPath = fileRow.FileName;

                    // The registry value is added only for UserProfile directories not listed in
                    // SymbolicDirectories, and only if no registry row already belongs to this
                    // component.
                    if (fileRow.Component_.Directory_.TargetPath.StartsWith("UserProfile") &&
                        !InstallerFile.SymbolicDirectories.Contains(fileRow.Component_.Directory_.TargetPath) &&
                        !database.RegistryTable.Rows.Any(x => x.Component_.Component == fileRow.File))
                    {

                        RegistryRow reg = new()
                        {
                            Registry = StringExtensions.GetId("user_file_registry", 30),
                            Root = (int)RegistryRootKey.msidbRegistryRootCurrentUser,
                            Key = @"Software\[Manufacturer]\[ProductName]",
                            Name = "Installed",
                            Value = $"#1",
                            Component_ = fileRow.Component_
                        };
                        // The attributes are replaced by the registry key path flag, which drops
                        // the 64-bit flag. The new registry row then becomes the key path instead
                        // of the file.
                        fileRow.Component_.Attributes = (int)ComponentAttributes.ComponentAttributesRegistryKeyPath;
                        fileRow.Component_.KeyPath = reg.Registry;

                        Log.Trace("Adding 'UserProfile' file to HKCU registry association: " + file);
                        database.RegistryTable.Rows.Add(reg);

                    }

                    Log.Trace($"Adding '{fileInfo.FullName}'");
                    // The component row is added before the file row that references it by the
                    // same id.
                    database.ComponentTable.Rows.Add(fileRow.Component_);
                    database.FileTable.Rows.Add(fileRow);

                }

            }
            else if (source.GetPathType() == PathType.File)
            {

                if (iFile.Exclude.Any())
                    throw new ApplicationException("The 'exclude' property cannot be set when a file is specified. ");

            }
            else
            {
                // Paths that are neither a file nor a directory only produce a warning, and the
                // build continues without them.
                Log.Warning($"The source specified is neither a directory or a file: '{source}'");
            }

        }

    }

    /// <summary>
    /// Sequences follow key order, e.g. keys b, a, c give a=1, b=2, c=3. Each file is then copied
    /// into path under its file key as the name, and the folder is passed to MakeCab.
    /// </summary>
    internal void ExportCabFiles(string path, MsiDatabase database)
    {
        FileRow[] files = Rows.OrderBy(x => x.File).ToArray();

        // Add sequence number
        for (int i = 1; i <= Rows.Count; i++)
        {
            FileRow file = files[i - 1];
            file.Sequence = i;
        } // For each[File]

        // Copy cab files
        foreach (FileRow file in files)
        {
            Log.Trace($"Copying to deploy: " + file.FullPath);

            // The copy overwrites, so rerunning into the same folder replaces earlier copies.
            File.Copy(file.FullPath, Path.Join(path, file.File), true);
        }

        MakeCab.Compress(path, database);

    }

    /// <summary>
    /// Numbers rows in list order from 1 to Count and writes that count to the first Media row.
    /// With no rows, LastSequence becomes 0, and with no Media row, Rows[0] throws.
    /// </summary>
    internal void SetSequences(MsiDatabase database)
    {

        // Add sequence number
        for (int i = 1; i <= Rows.Count; i++)
        {
            FileRow file = Rows[i - 1];
            file.Sequence = i;
        }

        // Add Media Table sequence number
        database.MediaTable.Rows[0].LastSequence = Rows.Count;

    }
}
