/*
 * Pairs the license details with their signature. Printing this model prints only the details.
 */
namespace PelbeTor.Cli.Commands.License;

public class LicenseModel
{
    public string LicenseSignature { get; set; } = string.Empty;

    public LicenseDetailsModel License { get; set; } = new();

    public override string ToString()
    {
        return this.License.ToString();
    }
}
