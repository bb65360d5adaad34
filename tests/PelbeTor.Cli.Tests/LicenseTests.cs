using System.Diagnostics;
using static PelbeTor.Cli.Tests.Pelbetor;

namespace PelbeTor.Cli.Tests;

/// <summary>
/// Runs the license command against the licensing stand-in of stubs/, started on a free port.
/// </summary>
public sealed class LicenseTests : IDisposable
{
    private const string FreeUseNotice = "PelbeTor is free to use for open source and non-commercial projects.";
    private readonly Process _server;
    private readonly Dictionary<string, string> _environment;

    public LicenseTests()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Join(root, "stubs", "licensing", "server.py"))) root = Path.GetDirectoryName(root)!;
        var start = new ProcessStartInfo("python3") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Join(root, "stubs", "licensing", "server.py"));
        start.ArgumentList.Add("0");
        _server = Process.Start(start)!;
        var url = _server.StandardOutput.ReadLine()!.Split(' ')[^1];
        _environment = new() { ["PELBETOR_LICENSING_URL"] = url };
    }

    public void Dispose()
    {
        _server.Kill();
        _server.Dispose();
    }

    [Fact]
    public void StatusValidatesALicenseFileWithTheServiceAndFallsBackToFreeUse()
    {
        var licenseFile = Path.Join(Path.GetDirectoryName(ProgramPath), "pelbetor.license");
        var withoutFile = Run(NewFolder(), _environment, "license");
        File.WriteAllBytes(licenseFile, [1, 2, 3]);
        try
        {
            var withFile = Run(NewFolder(), _environment, "license");

            Assert.Equal(0, withFile.Code);
            Assert.Contains("The licensing service refuses this request.", withFile.Output);
            Assert.Contains(FreeUseNotice, withFile.Output);
            Assert.DoesNotContain("licensed to", withFile.Output);
        }
        finally
        {
            File.Delete(licenseFile);
        }

        Assert.Equal(0, withoutFile.Code);
        Assert.Contains(FreeUseNotice, withoutFile.Output);
        Assert.DoesNotContain("refuses", withoutFile.Output);
    }

    [Fact]
    public void ActivationIsRefusedByTheServiceAndALongAliasBeforeAnyRequest()
    {
        var refused = Run(NewFolder(), _environment, "license", "--org-id", "X", "--alias", "ci");
        var longAlias = Run(NewFolder(), new Dictionary<string, string> { ["PELBETOR_LICENSING_URL"] = "http://127.0.0.1:1" },
            "license", "--org-id", "X", "--alias", new string('a', 51));

        Assert.Contains("Error activating this product: \nThe licensing service refuses this request.", refused.Output);
        Assert.Contains("Error handling the license key.", refused.Output);
        Assert.False(File.Exists(Path.Join(Path.GetDirectoryName(ProgramPath), "pelbetor.license")));
        Assert.NotEqual(0, longAlias.Code);
        Assert.Contains("The activation alias must have less than 50 characters.", longAlias.Output);
    }
}
