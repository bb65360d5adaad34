using PelbeTor.Cli.Model.Enums;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// Service entry for the package; only Name and Executable are required, and every other member
    /// has a default.
    /// </summary>
    public sealed class InstallerService
    {
        /// <summary>
        /// Name of the service in Service Control Manager database.
        /// </summary>
        [Required]
        public string Name { get; init; } = string.Empty;

        /// <summary>
        /// Friendly name of the service in Service Control Manager database. (Optional, defaults to Name)
        /// </summary>
        public string DisplayName { get; init; } = string.Empty;

        /// <summary>
        /// Description of the service in Service Control Manager database. (Optional, defaults to "")
        /// </summary>
        public string Description { get; init; } = string.Empty;

        /// <summary>
        /// Service type.
        /// </summary>
        public InstallerServiceType ServiceType { get; set; } = InstallerServiceType.OwnProcess;

        /// <summary>
        /// Service start type. (Optional, defaults to Automatic)
        /// </summary>
        public InstallerServiceStartType StartType { get; init; } = InstallerServiceStartType.Automatic;

        /// <summary>
        /// Account to use when starting service. (Optional, defaults to LocalSystem)
        /// </summary>
        public string Account { get; init; } = "LocalSystem";

        /// <summary>
        /// Password to use when starting service. (Optional, defaults to "")
        /// </summary>
        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// Executable of the service. This value must be associated with a file built into the installer
        /// with a valid, relative path name. The file cannot be in the installation root folder.
        /// </summary>
        [Required]
        public string Executable { get; init; } = string.Empty;

        /// <summary>
        /// Arguments to start the service with. (Optional, defaults to "")
        /// </summary>
        public string Arguments { get; init; } = string.Empty;
    }
}
