/*
 * Builds the Windows Installer Property table for a project and checks it before it is written.
 * Load adds three groups of rows in order. First come the fixed product and UI properties. Next
 * come the optional Add/Remove Programs and reinstall properties, but only those with a value.
 * Last comes every user-defined package property. Validate then rejects duplicate names and empty
 * names or values, logging each offender before it throws. AppendSecureCustomProperty extends the
 * existing SecureCustomProperties row, so it works only after Load has added that row.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// The Windows Installer property table.
    /// </summary>
    /// <remarks>For the full context check Common Windows Installer Properties: https://learn.microsoft.com/en-us/windows/win32/msi/property-reference#common-windows-installer-properties</remarks>
    internal class PropertyTable : BaseTable<PropertyRow>
	{
        #region Protected Members

        /// <inheritdoc />
        internal override string TableName => "Property";
        /// <inheritdoc />
        internal override string TablePrimaryKey => "Property";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["Property", "Value"];
		/// <inheritdoc />
		internal override string[] ColumnTypes => ["s72", "l0"];
		/// <inheritdoc />
		internal override void Load(InstallerProject project, MsiDatabase database)
        {
            // The version row is built on its own so that the same row can be stored in
            // ProductVersion and also placed in the list below.
            ProductVersion = new PropertyRow { Property = "ProductVersion", Value = project.Package.Version.ToString() };

            // Unlike the calls further down, these rows are added even when the package value is
            // empty. Validate reports such a row as an error when it runs over it.
            database.PropertyTable.Rows.AddRange([
                new() { Property = "ProductName", Value = project.Package.ProductName },
                new() { Property = "Manufacturer", Value = project.Package.Manufacturer },
                ProductVersion,
                new() { Property = "UpgradeCode", Value = project.Package.UpgradeCode.ToMsiGuid() },
                new() { Property = "ProductCode", Value = project.Package.ProductCode.ToMsiGuid() },
                new() { Property = "ProductLanguage", Value = project.Package.ProductLanguage.ToString() },
                new() { Property = "DefaultUIFont", Value = "PelbeTor_Font_Normal" },
                new() { Property = "ErrorDialog", Value = "ErrorDlg" }, // This is the standard Windows Installer Error Dialog
                new() { Property = "ALLUSERS", Value = project.Package.PelbeTorProperties.ALLUSERS },
                new() { Property = "PelbeTorRMOption", Value = project.Package.PelbeTorProperties.PelbeTorRMOption },
                new() { Property = "PELBETOR_INSTALLDIR", Value = project.Package.PelbeTorProperties.PelbeTor_InstallDir },
                new() { Property = "SecureCustomProperties", Value = project.Package.PelbeTorProperties.SecureCustomProperties },
                new() { Property = "PROGRESSDLG_TEXT", Value = project.Package.PelbeTorProperties.PROGRESSDLG_TEXT },
                new() { Property = "PROGRESSDLG_TITLE", Value = project.Package.PelbeTorProperties.PROGRESSDLG_TITLE },
                new() { Property = "VERIFYDLG_BUTTON", Value = project.Package.PelbeTorProperties.VERIFYDLG_BUTTON },
                new() { Property = "VERIFYDLG_TEXT", Value = project.Package.PelbeTorProperties.VERIFYDLG_TEXT },
                new() { Property = "VERIFYDLG_TITLE", Value = project.Package.PelbeTorProperties.VERIFYDLG_TITLE },
                new() { Property = "WELCOMEDLG_TEXT", Value = project.Package.PelbeTorProperties.WELCOMEDLG_TEXT },
            ]);

            // The allow flags are negated because ARPNOMODIFY and ARPNOREPAIR turn modify and
            // repair off when they are set. No row is added when ToMsiFlagProperty yields an empty
            // string.
            AddPropertyIfNotEmpty("ARPNOMODIFY", (!project.Package.ProductAllowChange).ToMsiFlagProperty());
            AddPropertyIfNotEmpty("ARPNOREPAIR", (!project.Package.ProductAllowRepair).ToMsiFlagProperty());
            AddPropertyIfNotEmpty("ARPCOMMENTS", project.Package.ProductComments);
            AddPropertyIfNotEmpty("ARPCONTACT", project.Package.ProductContact);
            AddPropertyIfNotEmpty("ARPHELPTELEPHONE", project.Package.ProductPhoneNumber);
            AddPropertyIfNotEmpty("ARPHELPLINK", project.Package.ProductUrlHelp);
            AddPropertyIfNotEmpty("ARPURLINFOABOUT", project.Package.ProductUrlSupport);
            AddPropertyIfNotEmpty("ARPURLUPDATEINFO", project.Package.ProductUrlUpdateInfo);
            AddPropertyIfNotEmpty("REINSTALL", project.Package.PelbeTorProperties.REINSTALL);
            AddPropertyIfNotEmpty("REINSTALLMODE", project.Package.PelbeTorProperties.REINSTALLMODE);
            AddPropertyIfNotEmpty("REMOVE", project.Package.PelbeTorProperties.REMOVE);

            // User-defined properties are added last. One that reuses a name added above, such as
            // ProductName, becomes a duplicate that Validate rejects.
            if (project.Package.Properties.Keys.Count > 0)
            {
                foreach (var propertyKey in project.Package.Properties.Keys)
                {
                    database.PropertyTable.Rows.Add(new() { Property = propertyKey, Value = project.Package.Properties[propertyKey] });
                }
            }
        }

        /// <summary>
        /// Adds a row only when both name and value are non-empty, so an unset optional setting
        /// leaves no row rather than an empty one. It adds to this table's own Rows.
        /// </summary>
        private void AddPropertyIfNotEmpty(string property, string value)
        {
            if (!string.IsNullOrEmpty(property) && !string.IsNullOrEmpty(value))
            {
                Rows.Add(new() { Property = property, Value = value });
            }
        }

        /// <inheritdoc />
        internal override void Validate()
        {
            // CountBy groups on the exact name with the default string comparer, so "Foo" and
            // "foo" count as different. For names A, B, A it gives A→2 and B→1, and only A is
            // kept.
            var duplicatedKeys = Rows.CountBy(x => x.Property).Where(x => x.Value > 1);
            // Every duplicate name is logged first, then a single exception stops the build.
            if (duplicatedKeys.Any())
            {
                foreach (var key in duplicatedKeys)
                {
                    Output.Log.Error($"The property name '{key.Key}' is not unique.");
                }
                throw new ApplicationException($"Properties names cannot be duplicated. To override Windows Installer built-in properties managed by PelbeTor, refer to the corresponding property, for example: to override ARPPRODUCTICON use 'package.productIconSource' property.");
            }

            // Runs only once no duplicates were found. A row with an empty name or empty value is
            // logged with both fields, and the build then fails.
            var emptyItems = Rows.Where(x => string.IsNullOrEmpty(x.Property) || string.IsNullOrEmpty(x.Value));
            if (emptyItems.Any())
            {
                foreach (var item in emptyItems)
                {
                    Output.Log.Error($"Property name and value can not be empty. Property: '{item.Property}'; Value: '{item.Value}'.");
                }
                throw new ApplicationException("Invalid properties found.");
            }
        }
        #endregion

        #region Internal Functions

        /// <summary>
        /// Appends a property to the '<c>SecureCustomProperties</c>' list.
        /// </summary>
        /// <remarks>This function is typically used to declare command line properties that can be accessed and handled by the extension runtimes.</remarks>
        /// <param name="propertyName">Name of the property to secure.</param>
        internal void AppendSecureCustomProperty(string propertyName)
        {
            // First throws InvalidOperationException when no SecureCustomProperties row exists, so
            // this must run after Load. Each call appends ";name": a value of "A" becomes "A;B"
            // after appending B, and an empty value becomes ";B".
            var customPropertiesRow = Rows.First(x => x.Property == "SecureCustomProperties");
            customPropertiesRow.Value += $";{propertyName}";
        }

        #endregion

        #region Internal Properties
        /// <summary>
        /// After Load this holds the version row. Before Load it is a fresh empty row that is not
        /// in the table.
        /// </summary>
        internal PropertyRow ProductVersion { get; private set; } = new();
        
        #endregion
    }

}
