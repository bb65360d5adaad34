/*
 * Declares the RegLocator table's name, primary key, columns and column types. Its Load adds
 * nothing; rows reach this table from RegistryTable.Load, for registry entries that set a
 * property.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RegLocatorTable : BaseTable<RegLocatorRow>
    {
        #region Public Constants
        /// <summary>
        /// InstallationKey is a composite format string whose two placeholders are filled in under
        /// SOFTWARE.
        /// </summary>
        public const string InstallFolderRegistrySignature = "ProductInstallFolderEntry";
        public const string InstallationKey = @"SOFTWARE\{0}\{1}";
        #endregion

        #region Protected members

        /// <inheritdoc />
        internal override string TableName => "RegLocator";
        /// <inheritdoc />
        internal override string TablePrimaryKey => "Signature_";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["Signature_", "Root", "Key", "Name", "Type"];
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "i2", "s255", "S255", "I2"];

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        { 
        }

        #endregion
    }

}
