/*
 * Body that Validate posts; the defaults keep both properties non-null before assignment.
 */
namespace PelbeTor.Cli.Utilities.License;

public class LicenseValidationInputModel
{
    public string SecurityStamp { get; set; } = string.Empty;
    public byte[] License { get; set; } = [];
}
