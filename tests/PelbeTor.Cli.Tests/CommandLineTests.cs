using static PelbeTor.Cli.Tests.Pelbetor;

namespace PelbeTor.Cli.Tests;

public class CommandLineTests
{
    [Fact]
    public void HelpDescribesTheCommandsAndVerboseTracesTheBuild()
    {
        var folder = NewFolder();
        SmallProject(folder);

        var help = Run(folder, "--help");
        var quiet = Run(folder, "build");
        var verbose = Run(folder, "build", "--verbose");

        Assert.Equal(0, help.Code);
        foreach (var command in new[] { "init", "preview", "build", "license" }) Assert.Contains(command, help.Output);
        Assert.DoesNotContain("Executed in", help.Output);
        Assert.DoesNotContain("Exporting", quiet.Output);
        Assert.Equal(0, verbose.Code);
        Assert.Contains("Exporting File", verbose.Output);
        Assert.Contains("Importing file:", verbose.Output);
    }

    [Fact]
    public void ExecutedInCountsTheWholeRunEvenWhenItFails()
    {
        var folder = NewFolder();
        Write(folder, "msi-package.yaml", "package:\n  productName: Nothing Else");
        var startedAt = DateTime.UtcNow;

        var (code, output) = Run(folder, "build");

        var seconds = double.Parse(System.Text.RegularExpressions.Regex.Match(output, @"Executed in ([0-9.]+) seconds").Groups[1].Value,
            System.Globalization.CultureInfo.InvariantCulture);
        Assert.Equal(1, code);
        Assert.InRange(seconds, 0.001, (DateTime.UtcNow - startedAt).TotalSeconds);
    }
}
