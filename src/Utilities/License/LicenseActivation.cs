/*
 * Activates the product and checks an existing activation against an HTTP licensing service.
 * Activate posts the organisation id, optional alias and a fresh security stamp, then saves the
 * returned license bytes as pelbetor.license beside the executable. Validate reads that same file
 * back and posts it with a new stamp. Both requests carry a stamp built by GenerateSecurityStamp
 * and encrypted with AesCryptography.
 */
using System.Net.Http.Json;
using PelbeTor.Cli.Utilities.Cryptography;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Utilities.License;

internal class LicenseActivation
{
    /// <summary>
    /// The licensing service; the PELBETOR_LICENSING_URL environment variable points it elsewhere.
    /// </summary>
    private static readonly string BaseUrl = Environment.GetEnvironmentVariable("PELBETOR_LICENSING_URL") ?? "https://licensing.example";

    internal static async Task Activate(string orgId, string? alias)
    {
        // Aliases of up to 50 characters pass; null or empty ones skip the length check.
        if ( !string.IsNullOrEmpty(alias) && alias.Length > 50)
            throw new ArgumentException("The activation alias must have less than 50 characters.");
        
        var input = new LicenseActivationInputModel()
        {
            OrgId = orgId,
            SecurityStamp = GenerateSecurityStamp(),
            Alias = alias
        };
        
        using var httpClient = new HttpClient();
        var response = await httpClient.PostAsJsonAsync($"{BaseUrl}/api/license/activate", input);
        if (response.IsSuccessStatusCode)
        {
            // The success line prints before the body is parsed, so a failed save below still
            // follows it.
            Log.Success("PelbeTor activated successfully. Thank you!");

            try
            {
                var summary = await response.Content.ReadFromJsonAsync<ActivationResult>();
                if (summary == null)
                {
                    Log.Error("Error handling PelbeTor project response.");
                    return;
                }

                var filePath = Path.Join(AppContext.BaseDirectory, "pelbetor.license");
                Log.Trace("Saving PelbeTor license at '" + filePath + "'.");
                // The file is written to AppContext.BaseDirectory, where Validate looks for it.
                await File.WriteAllBytesAsync(filePath, summary.LicenseFile);
            }
            catch (Exception ex)
            {
                Log.Trace(ex.Message);
                Log.Trace(ex.StackTrace ?? "(empty stack)");

                Log.Error("\n\nPlease send an email to support@licensing.example to solve this issue.");
                // Rethrowing hands the failure to the caller after the details, which print only
                // in verbose mode.
                throw;
            }
        }
        else
        {
            Log.Error("Error activating this product: ");
            Log.Error(await response.Content.ReadAsStringAsync());
        }
    }

    public static async Task<bool> Validate()
    {
        var filePath = Path.Join(AppContext.BaseDirectory,  "pelbetor.license");
        try
        {
            var file = new FileInfo(filePath);
            // A missing license file counts as not valid, and the service is not contacted.
            if (!file.Exists) return false;

            var input = new LicenseValidationInputModel()
            {
                SecurityStamp = GenerateSecurityStamp(),
                License = await File.ReadAllBytesAsync(file.FullName)
            };

            using var httpClient = new HttpClient();
            var response = await httpClient.PostAsJsonAsync($"{BaseUrl}/api/license/validate", input);
            if (response.IsSuccessStatusCode)
            {
                // The service answers with a JSON boolean, which is returned as is.
                return await response.Content.ReadFromJsonAsync<bool>();
            }

            Log.Warning(await response.Content.ReadAsStringAsync() + '\n');
            return false;
        }
        catch (Exception ex)
        {
            // Any failure, including network and file errors, yields false instead of an
            // exception.
            Log.Trace(ex.Message);
            Log.Trace(ex.StackTrace ?? "(no stack)");
            Log.Warning("\nThe license could not be validated.\n");
            return false;
        }
    }

    private static string GenerateSecurityStamp()
    {
        // The stamp has the form "<Base64 MD5 of the expanded COMPUTERNAME string>|<UTC ticks>",
        // so each call produces a new value. The whole string is then encrypted and
        // Base64-encoded.
        var hashedHostname = Convert.ToBase64String(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.ExpandEnvironmentVariables("COMPUTERNAME"))));
        var ticks = DateTime.UtcNow.Ticks;
        var securityStamp = $"{hashedHostname}|{ticks}";
        return Convert.ToBase64String(AesCryptography.Encrypt(securityStamp));
    }
}
