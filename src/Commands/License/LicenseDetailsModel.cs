/*
 * Holds the license fields read from the decrypted license YAML and formats them as a text block
 * for console output.
 */
namespace PelbeTor.Cli.Commands.License;

public class LicenseDetailsModel
{
    public string Id { get; set; }
    public string SecurityStamp { get; set; }
    public string LicensedTo { get; set; }
    public string LicensedToAccount { get; set; }
    public string LicenseType { get; set; }
    public string LicenseDescription { get; set; }
    public DateTime? IssuedAt { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public Dictionary<string, string> AdditionalInformation { get; set; } = new();
    public string Comments { get; set; }

    /// <summary>
    /// The issue and expiry lines appear only when those dates are set, formatted as 'MMMM dd,
    /// yyyy'. Each AdditionalInformation pair becomes an indented '- key: value' line, and an empty
    /// dictionary leaves that section blank.
    /// </summary>
    public override string ToString()
    {
        return $@"
PELBETOR LICENSE
===============

This PelbeTor installation is licensed to {LicensedTo}.

License Type: {LicenseType}
License Description: {LicenseDescription}
PelbeTor Account: {LicensedToAccount}
Comments:
{Comments}

{(IssuedAt == null ? string.Empty : $"Issued at: {IssuedAt.Value:MMMM dd, yyyy}\n")}{(ExpiresAt == null ? string.Empty : $"Expires at: {ExpiresAt.Value:MMMM dd, yyyy}\n")}

Additional Information:
{string.Join(string.Empty, AdditionalInformation.Select(x => $"   - {x.Key}: {x.Value}\n"))}


PelbeTor Project
https://installer-tools.example
";
    }
}
