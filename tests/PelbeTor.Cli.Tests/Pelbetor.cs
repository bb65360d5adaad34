using System.Diagnostics;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PelbeTor.Cli.Tests;

/// <summary>
/// Runs the program as its users do, in a folder of its own, and reads what it built with msitools.
/// </summary>
internal static class Pelbetor
{
    public static string ProgramPath => Path.Join(AppContext.BaseDirectory, "pelbetor.dll");

    public static string NewFolder()
    {
        var folder = Path.Join(Path.GetTempPath(), "pelbetor-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string Write(string folder, string relativePath, string content)
    {
        var path = Path.Join(folder, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, content);
        return path;
    }

    public static Process Start(string folder, IDictionary<string, string>? environment, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.ArgumentList.Add(ProgramPath);
        foreach (var arg in args) start.ArgumentList.Add(arg);
        foreach (var (key, value) in environment ?? new Dictionary<string, string>()) start.Environment[key] = value;
        return Process.Start(start)!;
    }

    /// <summary>Runs to the end with standard input closed; returns the exit code and all output.</summary>
    public static (int Code, string Output) Run(string folder, params string[] args) => Run(folder, null, args);

    public static (int Code, string Output) Run(string folder, IDictionary<string, string>? environment, params string[] args)
    {
        using var process = Start(folder, environment, args);
        process.StandardInput.Close();
        return Collect(process);
    }

    /// <summary>The rows of a table of the database, each split at its tabs.</summary>
    public static List<string[]> Rows(string msi, string table)
    {
        var (code, output) = Tool("msiinfo", "export", msi, table);
        Assert.True(code == 0, output);
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(3)
            .Select(line => line.TrimEnd('\r').Split('\t')).ToList();
    }

    public static (int Code, string Output) Tool(string name, params string[] args)
    {
        var start = new ProcessStartInfo(name) { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var arg in args) start.ArgumentList.Add(arg);
        using var process = Process.Start(start)!;
        return Collect(process);
    }

    /// <summary>Reads both output streams to the end, then the exit code.</summary>
    private static (int Code, string Output) Collect(Process process)
    {
        var error = process.StandardError.ReadToEndAsync();
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output + error.Result);
    }

    /// <summary>A small project that installs a folder of two files, one in a subfolder.</summary>
    public static string SmallProject(string folder, string extra = "")
    {
        Write(folder, "app/App.exe", "main");
        Write(folder, "app/bin/Lib.dll", "library");
        return Write(folder, "msi-package.yaml", $"""
            package:
              productName: Demo App
              manufacturer: Acme
              description: A demo
              version: 1.2.3
              productCode: 6a1f8c2e-3b4d-4c5e-8f90-1a2b3c4d5e6f
              upgradeCode: 7b2e9d3f-4c5e-4d6f-9012-2b3c4d5e6f70
            files:
              - source: app
                installFolder: true
            {extra}
            """);
    }
}
