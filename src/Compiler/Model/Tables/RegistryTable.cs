/*
 * Turns each registry entry of the project into either a registry value to write or a registry
 * search. An entry without a Property gets a Registry row and a component of its own. An entry
 * with a Property instead gets a RegLocator row plus an AppSearch row, so the installer reads the
 * value into that property rather than writing it.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
	internal class RegistryTable : BaseTable<RegistryRow>
    {
        #region Protected members

        /// <inheritdoc />
        internal override string TableName => "Registry";

        /// <inheritdoc />
        internal override string TablePrimaryKey => "Registry";
        
        /// <inheritdoc />
        internal override string[] ColumnNames => ["Registry", "Root", "Key", "Name", "Value", "Component_"];
        
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "i2", "l255", "L255", "L0", "s72"];

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (var registry in project.Registry)
            {
                // One generated id names the registry row, its component and the component's key
                // path. This ties the component to this single registry value.
                string id = "registry".GetId();

                var reg = new RegistryRow
                {
                    Registry = id,
                    Root = (int)registry.Root,
                    Key = registry.Key.GetRegistryKey(project),
                    Name = registry.Name,
                    Value = registry.Value,
                    Component_ = new ComponentRow
                    {
                        Component = id,
                        ComponentId = Guid.NewGuid().ToMsiGuid(),
                        Directory_ = DirectoryTable.INSTALLFOLDER,
                        Attributes = (int)(ComponentAttributes.ComponentAttributesRegistryKeyPath | ComponentAttributes.ComponentAttributes64bit),
                        KeyPath = id
                    }
                };

                // Write case: both the registry row and its component are added. In the search
                // case neither is added; only the key and name built above are reused.
                if (string.IsNullOrEmpty(registry.Property))
                {
                    database.RegistryTable.Rows.Add(reg);
                    database.ComponentTable.Rows.Add(reg.Component_);
                }

                if (!string.IsNullOrEmpty(registry.Property))
                {
                    // The locator reads the raw value from the 64-bit registry view. The AppSearch
                    // row then links the property to this locator through its signature.
                    var locatorRow = new RegLocatorRow
                    {
                        Signature_ = "signature_locator".GetId(),
                        Root = (int)registry.Root,
                        Key = reg.Key,
                        Name = reg.Name,
                        Type = RegLocatorType.msidbLocatorTypeRawValue | RegLocatorType.msidbLocatorType64bit
                    };

                    database.RegLocatorTable.Rows.Add(locatorRow);
                    database.AppSearchTable.Rows.Add(new() { Property = registry.Property, Signature_ = locatorRow.Signature_ });
                }
            }
        }

        #endregion
    }

}
