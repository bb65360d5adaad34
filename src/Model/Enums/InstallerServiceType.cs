/*
 * Service type values, the distinct bits 16, 32 and 256.
 */
namespace PelbeTor.Cli.Model.Enums;

public enum InstallerServiceType
{
    OwnProcess = 16,
    SharedProcess = 32,
    Interactive = 256,
}
