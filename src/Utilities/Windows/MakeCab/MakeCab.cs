/*
 * Packs the files listed in an MSI database's File table into one cabinet. It writes a makecab
 * directive file into the given directory and runs makecab.exe there. Each File row's File value
 * becomes one line after the fixed header, so those names must resolve relative to that directory,
 * and the cabinet is written there as Media1.cab. A nonzero exit from makecab raises an exception
 * carrying its standard error text.
 */
using PelbeTor.Cli.Compiler.Model;
using PelbeTor.Cli.Utilities.Output;
using System.Diagnostics;
using System.Text;

namespace PelbeTor.Cli.Utilities.Windows.MakeCab;

internal static class MakeCab
{
    /// <summary>
    /// Directive header for a single MSZIP-compressed cabinet named Media1.cab in the working
    /// directory. Lines end in CRLF, and a blank line separates the settings from the file lines
    /// appended after them.
    /// </summary>
    const string DDFTemplate = ".OPTION EXPLICIT\r\n" +
        "\r\n" +
        ".Set CabinetNameTemplate=Media1.cab\r\n" +
        ".Set DiskDirectoryTemplate=.\r\n" +
        ".Set CompressionType=MSZIP\r\n" +
        ".Set Cabinet=on\r\n" +
        ".Set Compress=on\r\n" +
        ".Set FolderSizeThreshold=0\r\n" +
        ".Set FolderFileCountThreshold=0\r\n" +
        ".Set MaxDiskSize=0\r\n" +
        "\r\n";

    public static void Compress(string directory, MsiDatabase database)
    {
        
        if (!Directory.Exists(directory))
        {
            // Checked first so a bad path fails before package.ddf is written or makecab is
            // started.
            throw new ApplicationException("The specified directory does not exist.");
        }

        Log.Information($"Compressing application files ({database.FileTable.Rows.Count} files)...");
        var ddfSb = new StringBuilder(DDFTemplate);
        foreach (var file in database.FileTable.Rows)
        {
            ddfSb.AppendLine($"{file.File}");
        }
        File.WriteAllText(Path.Join(directory, "package.ddf"), ddfSb.ToString());

        using var process = new Process();
        process.StartInfo.FileName = "makecab.exe"; // Ensure makecab.exe is in PATH
        process.StartInfo.Arguments = $"/F \"{Path.Join(directory,"package.ddf")}\"";
        process.StartInfo.RedirectStandardOutput = true;
        process.StartInfo.RedirectStandardError = true;
        process.StartInfo.UseShellExecute = false;
        process.StartInfo.CreateNoWindow = true;
        // Makes the relative file names in the directive file and DiskDirectoryTemplate "."
        // resolve to the target directory.
        process.StartInfo.WorkingDirectory = directory;

        process.Start();

        // Both redirected streams are read to the end before waiting, standard error alongside, so
        // neither pipe fills. The exit code is checked only after makecab has finished.
        Task<string> errorReading = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        string error = errorReading.Result;

        process.WaitForExit();

        // Standard output is only logged at trace level; on failure the exception carries standard
        // error instead.
        Log.Trace(output);

        if (process.ExitCode != 0)
        {
            throw new ApplicationException($"makecab.exe failed with exit code {process.ExitCode}. Error: {error}");
        }

        Log.Information("Application files compressed.");
    }
}
