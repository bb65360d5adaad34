/*
 * Schedules cleanup of the directories that hold files installed under a target path starting with
 * "UserProfile". For each such file it walks from the file's directory up through its parents and
 * adds one row per directory. Symbolic directories and directories already listed are skipped.
 * Each row has an empty file name, which under Windows Installer rules makes it name the
 * DirProperty folder itself for removal.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RemoveFileTable : BaseTable<RemoveFileRow>
    {
        #region Protected members

        /// <inheritdoc />
        internal override string TableName => "RemoveFile";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["FileKey", "Component_", "FileName", "DirProperty", "InstallMode"];
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "s72", "L255", "s72", "i2"];
        /// <inheritdoc />
        internal override string TablePrimaryKey => "FileKey";

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (var file in database.FileTable.Rows.Where(x => x.Component_.Directory_.TargetPath.StartsWith("UserProfile")))
            {
                var dirStructure = file.Component_.Directory_.TargetPath.Split(@"\", StringSplitOptions.RemoveEmptyEntries);

                DirectoryRow? currentDirectory = file.Component_.Directory_;
                
                // The path parts and currentDirectory move up together. For "UserProfile\A\B", i=0
                // checks "UserProfile\A\B" with directory B, i=1 checks "UserProfile\A" with A,
                // and i=2 checks "UserProfile" with its row. The walk stops early when a parent is
                // null.
                for (int i = 0; i < dirStructure.Length; i++)
                {
                    if(currentDirectory == null)
                    {
                        break;
                    }

                    var targetPath = string.Join(@"\", dirStructure[..^i] );
                    if (!InstallerFile.SymbolicDirectories.Contains(targetPath))
                    {
                        // Keeps one row per directory, so files that share a folder do not add
                        // that folder twice.
                        if (!Rows.Any(x => x.DirProperty == currentDirectory.Directory))
                        {
                            var fileKey = "remove_file".GetId();
                            var removeFileRow = new RemoveFileRow()
                            {
                                FileKey = fileKey,
                                Component_ = file.Component_,
                                DirProperty = currentDirectory.Directory
                            };
                            database.RemoveFileTable.Rows.Add(removeFileRow);
                        }
                    }

                    currentDirectory = currentDirectory?.Directory_Parent;
                }
            }
        }
        #endregion
    }

}
