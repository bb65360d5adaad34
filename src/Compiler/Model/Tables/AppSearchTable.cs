/*
 * Holds the single AppSearch row, which asks the AppSearch action to fill the
 * PREVIOUSINSTALLFOLDER property from the search named ProductInstallFolderEntry. The
 * SET_INSTALLFOLDER custom action then copies that value into INSTALLFOLDER.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class AppSearchRow
    {
        public string Property { get; set; } = string.Empty;
        public string Signature_ { get; set; } = string.Empty;
        public override string ToString()
        {
            return Property + "\t" + Signature_;
        }
    }

    internal class AppSearchTable : BaseTable<AppSearchRow>
    {
        internal override string TableName => "AppSearch";
        internal override string[] ColumnNames => ["Property", "Signature_"];
        internal override string[] ColumnTypes => ["s72", "s72"];
        /// <summary>
        /// Two key columns are joined by a tab, which is how the third header line of
        /// BaseTable.Export lists them.
        /// </summary>
        internal override string TablePrimaryKey => "Property\tSignature_";

        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            Rows.Add(new AppSearchRow() { Property = "PREVIOUSINSTALLFOLDER", Signature_ = "ProductInstallFolderEntry" });
        }
    }
}
