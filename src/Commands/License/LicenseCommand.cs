/*
 * Implements the license subcommand, which either activates an installation or reports on its
 * current license. Without --org-id, it looks for pelbetor.license next to the executable and
 * checks it with LicenseActivation.Validate. It then prints either the free-use terms or the
 * decoded license with expiry warnings. With --org-id, it calls LicenseActivation.Activate with
 * the optional alias, then reads the file back through PelbeTorCertificate.DecryptLicenseKey to
 * show the result. Within this file, Program.Licensed is set only in PrintLicenseInformation.
 */
using System.CommandLine;
using PelbeTor.Cli.Utilities.License;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Commands.License;

internal static class LicenseCommand
{
    /// <summary>
    /// Gets or Sets the root Command.
    /// </summary>
    public static Command Command { get; private set; }

    static LicenseCommand()
    {
        Command = new Command("license")
        {
            Options =
            {
                new Option<string>("--org-id")
                {
                    Description = "The Organization Id associated to the license activation. Handle it like a secret. You can get your Organization Id from https://installer-tools.example/licenses page.",
                },
                new Option<string>("--alias")
                {
                    Description = "The activation alias to help license management in PelbeTor Web console. Max length is 50 characters.",
                    Arity = ArgumentArity.ZeroOrOne,
                }
            },

            Description = """
                          Activates an PelbeTor installation or checks the details of the current license. 

                          Usage example:

                          pelbetor license --org-id <your organization Identifier> --alias "<Maybe a host or pipeline name>"

                          pelbetor license

                          """
        };

        Command.SetAction(LicenseAction);
    }

    internal static async Task LicenseAction(ParseResult parseResult)
    {
        var orgId = parseResult.GetValue<string>("--org-id");
        // An empty --org-id counts as absent, so passing an empty value reports the current
        // license instead of activating.
        if (string.IsNullOrEmpty(orgId))
        {
            var licenseFile = new FileInfo(Path.Join(AppContext.BaseDirectory, "pelbetor.license"));
            // A missing file means free use and skips the validation call. An existing file still
            // falls back to free use when Validate returns false.
            var freeUse = !licenseFile.Exists;

            if (!freeUse)
            {
                var valid = await LicenseActivation.Validate();
                freeUse = !valid;
            }

            if (freeUse)
            {
                Log.Warning("PelbeTor is free to use for open source and non-commercial projects. Purchasing a license is optional but encouraged.");
                Log.Warning("\nFor all other organizations and project types, including government entities, PelbeTor may be used in development and test environments solely for evaluation purposes to determine whether it meets the organization's requirements. A valid purchased license is required for any production deployment, including deployments intended for internal organizational use or public access.");
                Log.Warning("\nFor more information, visit https://installer-tools.example.\n");
                return;
            }


            // This is reached only when the file exists and Validate returned true. The file is
            // decrypted again there to read its details.
            PrintLicenseInformation(licenseFile);

            return;
        }

        var alias = parseResult.GetValue<string>("--alias");
        await LicenseActivation.Activate(orgId, alias);
        // DecryptLicenseKey reads the license file from disk. A null result means it could not be
        // read, decrypted, parsed or signature-verified.
        var license = PelbeTorCertificate.DecryptLicenseKey();

        if (license == null)
        {
            Log.Error($"Error handling the license key. Issue a new license at https://installer-tools.example.");
            return;
        }

        // A license without ExpiresAt is treated as non-expiring and goes straight to the success
        // message. The expiry check compares against UTC time.
        if (license.License.ExpiresAt != null)
        {
            if (license.License.ExpiresAt.Value < DateTime.UtcNow)
            {
                Log.Error($"The license is expired and will not be saved. Expiration date: {license.License.ExpiresAt.Value:f}\n.");
                Log.Error(license.ToString());
                return;
            }
        }

        Log.Success(license.ToString());
        Log.Success($"\n\nThank you for licensing this installation.");
    }

    private static void PrintLicenseInformation(FileInfo licenseFile)
    {
        var license = PelbeTorCertificate.DecryptLicenseKey()?.License;

        if (license == null)
        {
            Log.Error("The current license is invalid or corrupt. Please, issue a valid license at https://installer-tools.example.");
            return;
        }

        Log.Information($"\nThis PelbeTor installation is licensed to {license.LicensedTo}.\n");
        Program.Licensed = true;
        if (license != null)
        {
            if (license.ExpiresAt != null)
            {
                // The int cast truncates toward zero. For example, 89.9 days left gives 89 and a
                // warning, 0.4 days left gives 0 and the next-hours warning, and 1.5 days overdue
                // gives -1.
                var daysToExpiration = (int)(license.ExpiresAt.Value - DateTime.Now).TotalDays;
                if (daysToExpiration < 0)
                {
                    Log.Error($"The current license has been expired for {Math.Abs(daysToExpiration)} days. Please issue a new license at https://installer-tools.example.");
                    return;
                }

                if (daysToExpiration == 0)
                {
                    Log.Warning($"The current license will expire in the next hours. Please issue a new license at https://installer-tools.example.");
                    return;
                }

                // With 90 or more days left, nothing is printed beyond the licensee line.
                if (daysToExpiration < 90)
                {
                    Log.Warning($"The current license will expire in the next {daysToExpiration} days. Please issue a new license at https://installer-tools.example.");
                    return;
                }
            }
        }
    }
}
