using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// The Windows Installer ServiceControl table.
    /// </summary>
    /// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/servicecontrol-table">ServiceControl Table</see>
    internal class ServiceControlTable : BaseTable<ServiceControlRow>
    {
        /// <inheritdoc />
        internal override string TableName => "ServiceControl";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["ServiceControl", "Name", "Event", "Arguments", "Wait", "Component_"]; 
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "l255", "i2", "L255", "I2", "s72"];
        /// <inheritdoc />
        internal override string TablePrimaryKey => "ServiceControl";

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
        }

    }
}
