/*
 * Service start types with the explicit values 2, 3 and 4.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerServiceStartType
{
    Automatic = 2,
    Manual = 3,
    Disabled = 4,
}
