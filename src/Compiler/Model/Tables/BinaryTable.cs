/*
 * Collects the project assets as Binary table rows. Load checks that each asset file exists under
 * the project root and that no asset name repeats. Export does not write the rows as text; it
 * copies each file into the output folder as <Name>.ibd.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class BinaryRow
    {
        public string Name { get; set; } = string.Empty;
        public string Data { get; set; } = string.Empty;
        public string FullPath { get; set; } = string.Empty;
    }

    internal class BinaryTable : BaseTable<BinaryRow>
    {
        internal override string TableName => "Binary";
        internal override string[] ColumnNames => ["Name", "Data"];
        internal override string[] ColumnTypes => [];
        internal override string TablePrimaryKey => "Name";

        /// <summary>
        /// Serves only as a set of asset names already loaded; every value stored is 0.
        /// </summary>
        private readonly Dictionary<string, byte> _data = [];
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (InstallerAsset asset in project.Assets)
            {
                FileInfo fileInfo = new(Path.Join(project.ProjectRootDirectory, asset.Source));
                if (!fileInfo.Exists)
                {
                    throw new ApplicationException($"The file for asset '{asset.Name}' does not exist: '{asset.Name}'. File: {fileInfo.FullName}");
                }
                // Duplicates are rejected because Name is both the table key and the exported file
                // name.
                if (_data.TryGetValue(asset.Name, out _))
                {
                    throw new ApplicationException("The asset name must be unique. " + asset.Name + " is duplicated.");
                }
                Rows.Add(new BinaryRow { Name = asset.Name, FullPath = fileInfo.FullName });
                _data.Add(asset.Name, 0);
            }
        }

        internal override void Export(string path, bool skip = false)
        {
            if (skip) return;
            foreach (BinaryRow row in Rows)
            {
                // File.Copy without overwrite throws if a file named <Name>.ibd already exists in
                // path.
                File.Copy(row.FullPath, Path.Join(path, $"{row.Name}.ibd"));
            }
        }
    }
}
