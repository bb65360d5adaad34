/*
 * Builds the Directory table as a tree keyed by target path. Each target folder path is split at
 * backslashes, and each prefix of it gets one DirectoryRow whose parent is the row for the shorter
 * prefix, with TARGETDIR as the root. The static CreatedDirectories map is shared by every caller,
 * so rows created for one table are reused by the others. The static INSTALLFOLDER is null until
 * Load has run. Long DefaultDir names are shortened only at export.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// The directory table defines directories to be created on the target system.  
    /// </summary>
    internal class DirectoryRow
    {
        public string Directory { get; set; } = string.Empty;
        public DirectoryRow? Directory_Parent { get; set; }
        // A legal Dos 8.3 directory name, also used as the user default directory
        public string DefaultDir { get; set; } = string.Empty;
        /// <summary>
        /// The backslash-joined prefix under which this row is stored in CreatedDirectories;
        /// TARGETDIR is the exception, stored under "$". This value is not exported.
        /// </summary>
        public string TargetPath { get; set; } = string.Empty;
        public override string ToString()
        {
            return $"{Directory}\t{Directory_Parent?.Directory}\t{DefaultDir}";
        }
    }

    internal class DirectoryTable : BaseTable<DirectoryRow>
    {
        internal override string TableName => "Directory";
        internal override string TablePrimaryKey => TableName;
        internal override string[] ColumnNames => ["Directory", "Directory_Parent", "DefaultDir"];
        internal override string[] ColumnTypes => ["s72", "S72", "l255"];

        public static readonly DirectoryRow TARGETDIR = new() { Directory = "TARGETDIR", Directory_Parent = null, DefaultDir = "SourceDir", TargetPath = string.Empty };
        /// <summary>
        /// Keyed by backslash-joined target path. It is seeded with "$", so a path whose first
        /// segment is $ starts at TARGETDIR.
        /// </summary>
        public static readonly Dictionary<string, DirectoryRow> CreatedDirectories = new() { { "$", TARGETDIR } };
        internal static DirectoryRow INSTALLFOLDER { get; private set; }

        /// <summary>
        /// Only the first Files entry marked InstallFolder is used, and its source must resolve to
        /// a directory. The row its target path ends on is renamed INSTALLFOLDER. That same object
        /// stays in CreatedDirectories, so later chains through that path take the new name as
        /// their parent key.
        /// </summary>
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            Rows.Add(TARGETDIR);

            InstallerFile installFolderSourceDirectory = project.Files.Find(x => x.InstallFolder) ?? throw new ApplicationException("Exactly one entry in package 'Files' list must be marked as 'InstallFolder = true' and its 'Source' must be a directory.");
            installFolderSourceDirectory.SourcePathType = Path.Join(project.ProjectRootDirectory, installFolderSourceDirectory.Source).GetPathType();
            if (installFolderSourceDirectory.SourcePathType != PathType.Directory)
            {
                throw new ApplicationException($"The 'Files' entry set as 'InstallFolder = true' has an invalid 'source' directory: '{installFolderSourceDirectory.Source}'");
            }
            INSTALLFOLDER = GetDirectory(project, database, installFolderSourceDirectory, null);
            INSTALLFOLDER.Directory = "INSTALLFOLDER";
            foreach (var file in project.Files.Where(x => !x.InstallFolder))
            {
                GetDirectory(project, database, file, null);
            }
        }

        /// <summary>
        /// With fileInfo, a file found inside a directory source lands in the matching subfolder.
        /// For a source of C:\src and a file in C:\src\img, the remainder is \img. Appended to a
        /// resolved target of A\B, this gives A\B\\img, which the re-split turns into A\B\img.
        /// Without fileInfo, the resolved target path is used as it is.
        /// </summary>
        public static DirectoryRow GetDirectory(InstallerProject project, MsiDatabase database, InstallerFile installerFile, FileInfo? fileInfo = null)
        {
            string targetDirectoryPath = installerFile.GetResolvedTargetDirectoryPath(project);
            if (installerFile.SourcePathType == PathType.Directory && fileInfo != null)
            {
                // Appends the file's subfolder relative to the source directory, with the host's
                // separators as backslashes; splitting on them drops the empty segments.
                string additionalPath = fileInfo.Directory!.FullName.Substring(installerFile.SourceFullPath!.FullName.Length).Replace(Path.DirectorySeparatorChar, '\\');
                targetDirectoryPath += $"\\{additionalPath}";
                targetDirectoryPath = string.Join("\\", targetDirectoryPath.Split('\\', StringSplitOptions.RemoveEmptyEntries));
            }
            return CreateDirectoryChain(database, targetDirectoryPath);
        }

        public static DirectoryRow CreateDirectoryChain(MsiDatabase database, string targetDirectoryPath, ComponentRow? componentRow = null)
        {
            // Empty segments are dropped, so a leading, trailing or doubled backslash changes
            // nothing. A path with no segments leaves rows empty, and Last() then throws
            // InvalidOperationException.
            string[] split = targetDirectoryPath.Split('\\', StringSplitOptions.RemoveEmptyEntries);
            var rows = new List<DirectoryRow>();
            for (int i = 0; i < split.Length; i++)
            {
                // The first segment is looked up by itself. If it is new, it gets TARGETDIR as its
                // parent and its own text as its Directory key.
                if (i == 0)
                {
                    if (CreatedDirectories.TryGetValue(split[0], out var row))
                    {
                        rows.Add(row);
                    }
                    else
                    {
                        var newRow = new DirectoryRow { Directory = split[0], Directory_Parent = TARGETDIR, DefaultDir = split[0], TargetPath = split[0] };
                        database.DirectoryTable.Rows.Add(newRow);
                        CreatedDirectories.Add(split[0], newRow);
                        rows.Add(newRow);
                    }
                    continue;
                }
                // The lookup key joins the DefaultDir values of the rows found so far with this
                // segment, for example Root\Company and then Root\Company\App. DefaultDir holds
                // the plain segment text until FinalizeDefaultDirNames shortens it.
                string currentTargetDirectoryPath = string.Join(@"\", [.. rows.Select(x => x.DefaultDir), split[i]]);
                if (CreatedDirectories.TryGetValue(currentTargetDirectoryPath, out var currentRow))
                {
                    rows.Add(currentRow);
                }
                else
                {
                    // Known symbolic folder paths keep the segment as their key. Any other folder
                    // gets a generated id, so same-named folders under different parents get
                    // distinct keys.
                    DirectoryRow directory = new() { Directory = InstallerFile.SymbolicDirectories.Contains(currentTargetDirectoryPath) ? split[i] : StringExtensions.GetId(source: "dir"), Directory_Parent = rows.Last(), DefaultDir = split[i], TargetPath = currentTargetDirectoryPath };
                    database.DirectoryTable.Rows.Add(directory);
                    CreatedDirectories.Add(currentTargetDirectoryPath, directory);
                    // A RemoveFile row with an empty FileName is added at most once per new folder
                    // under UserProfile, and only when a component is passed, so the folder is
                    // removed when that component is uninstalled.
                    if (currentTargetDirectoryPath.StartsWith("UserProfile") && !InstallerFile.SymbolicDirectories.Contains(currentTargetDirectoryPath) && !database.RemoveFileTable.Rows.Any(x => x.DirProperty == directory.Directory) && componentRow != null)
                    {
                        // OnRemove is working but OnInstall doesn't seem to erase, seems like this feature is better with software restart manager, but that requires all file extensions in.
                        database.RemoveFileTable.Rows.Add(new RemoveFileRow()
                        {
                            FileKey = StringExtensions.GetId("file_key_remove_table"),
                            Component_ = componentRow!,
                            FileName = string.Empty,
                            DirProperty = directory.Directory,
                            InstallMode = Tables.Enums.RemoveFileInstallMode.msidbRemoveFileInstallModeOnRemove
                        });
                    }
                    rows.Add(directory);
                }
            }
            return rows.Last();
        }
        /// <summary>
        /// Always exports, whatever the value of skip, after shortening the names.
        /// </summary>
        internal override void Export(string path, bool skip = false)
        {
            FinalizeDefaultDirNames();
            base.Export(path, skip: false);
        }

        private void FinalizeDefaultDirNames()
        {
            // Names of 8 characters or fewer are kept. SourceDir, exactly 9 characters long, is
            // skipped, and any longer name goes through GetDirectoryShortName.
            foreach (var row in Rows.Where(x => x.DefaultDir.Length >= 9))
            {
                if (row.DefaultDir != "SourceDir")
                {
                    row.DefaultDir = row.DefaultDir.GetDirectoryShortName();
                }
            }
        }
    }
}
