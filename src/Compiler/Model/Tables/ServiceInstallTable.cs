/*
 * Registers each declared service with Windows Installer by pairing it with a file already in the
 * File table. Each service's executable is looked up there by file name. Its component is then
 * used for two rows: a ServiceControl row that starts, stops and removes the service, and a
 * ServiceInstall row that creates it. The File table must therefore be filled before this Load
 * runs.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using System.IO;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// The Windows Installer ServiceInstall table.
    /// </summary>
    /// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/serviceinstall-table">ServiceInstall Table</see>
    internal class ServiceInstallTable : BaseTable<ServiceInstallRow>
    {
        /// <inheritdoc />
        internal override string TableName => "ServiceInstall";
        /// <inheritdoc />
        internal override string[] ColumnNames => ["ServiceInstall", "Name", "DisplayName", "ServiceType", "StartType", "ErrorControl", "LoadOrderGroup", "Dependencies", "StartName", "Password", "Arguments", "Component_", "Description"]; 
        /// <inheritdoc />
        internal override string[] ColumnTypes => ["s72", "s255", "L255", "i4", "i4", "i4", "S255", "S255", "S255", "S255", "S255", "s72", "L255"];
        /// <inheritdoc />
        internal override string TablePrimaryKey => "ServiceInstall";

        /// <inheritdoc />
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (var service in project.Services)
            {
                // Matches on the bare file name using ordinal string equality, so "App.exe" does
                // not match "app.exe". The same file stored in two folders counts twice.
                var fileMatches = database.FileTable.Rows.Where(x => Path.GetFileName(x.OriginalFilename) == service.Executable);
                
                // Zero matches and several matches both fail the build, because the service must
                // map to exactly one component.
                if (fileMatches.Count() != 1)
                {
                    throw new ApplicationException($"The executable '{service.Executable}' for service '{service.Name}' was not found or is not unique in declared files.");
                }

                // Both rows below share this component, so the service goes with the executable's
                // component.
                var executableComponent = fileMatches.First().Component_;

                database.ServiceControlTable.Rows.Add(new ServiceControlRow()
                {
                    ServiceControl = $"service_control:{service.Name}".GetId(),
                    Name = service.Name,
                    Event = 0x00A3, //msidbServiceControlEventStart | msidbServiceControlEventStop | msidbServiceControlEventUninstallStop | msidbServiceControlEventUninstallDelete
                    Wait = 0x0001,
                    Arguments = service.Arguments,
                    Component_ = executableComponent
                });
                
                // Ids come from a prefix that contains the service name, keeping each service's
                // control and install rows distinct.
                database.ServiceInstallTable.Rows.Add(new()
                {
                    ServiceInstall = $"service_install:{service.Name}".GetId(),
                    Name = service.Name,
                    DisplayName = service.DisplayName,
                    ServiceType = (int)service.ServiceType,
                    StartType = (int)service.StartType,
                    ErrorControl = 0x08001, //msidbServiceInstallErrorControlVital | msidbServiceInstallErrorNormal
                    StartName = service.Account,
                    Password = service.Password,
                    Arguments = service.Arguments,
                    Component_ = executableComponent,
                    Description = service.Description
                });
            }

        }

    }
}
