/*
 * Body that Activate posts to the licensing service's activation endpoint.
 */
namespace PelbeTor.Cli.Utilities.License;

internal class LicenseActivationInputModel
{
    public string OrgId { get; set; }
    public string SecurityStamp { get; set; }
    public string? Alias { get; set; }
}
