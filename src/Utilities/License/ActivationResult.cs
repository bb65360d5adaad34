/*
 * Body returned by a successful activation; LicenseFile is written to pelbetor.license.
 */
namespace PelbeTor.Cli.Utilities.License;

internal class ActivationResult
{
    public bool NewActivation { get; set; }
    public byte[] LicenseFile { get; set; }
}
