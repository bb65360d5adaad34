/*
 * Entry point of the command-line tool. It logs a banner, builds the root command with a recursive
 * verbose flag and four subcommands, and parses the arguments. It sets the logger's verbosity from
 * that parse before invoking the chosen command, so the command already logs at the right level.
 * For build and init it then reports the time elapsed since startup, and the invoked command's
 * return code becomes the process exit code.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Commands.Build;
using PelbeTor.Cli.Commands.Init;
using PelbeTor.Cli.Commands.License;
using PelbeTor.Cli.Commands.Preview;
using PelbeTor.Cli.Utilities.Output;
using System.CommandLine;
using System.Reflection;

namespace PelbeTor.Cli;

class Program
{
    /// <summary>
    /// Set once when the type initialises, so the reported time also covers parsing and the banner.
    /// </summary>
    internal static DateTime StartedAt { get; set; } = DateTime.UtcNow;
    internal static bool PreviewMode { get; set; } = false;
    internal static bool Licensed { get; set; }

    /// <summary>
    /// Its presence makes the runtime initialise the statics above before Main runs.
    /// </summary>
    static Program() { }

    /// <summary>
    /// Gets PelbeTor's own version
    /// </summary>
    internal static Version PelbeTorVersion => Assembly.GetExecutingAssembly().GetName()?.Version ?? new Version(1,0,0);

    static async Task<int> Main(string[] args)
    {
        Log.Information($"PelbeTor v{PelbeTorVersion} | The Windows Installer Painkiller\n");

        //
        // Define arguments  
        var optionVerbose = new Option<bool>("--verbose", "-v")
        {
            Description = "Show detailed output",
            Recursive = true
        };

        //
        // Define root command
        var rootCmd = new RootCommand("This tool is useful for creating Windows Installers (*.msi) using declarative YAML files.")
        {
            Options = { optionVerbose },
            Subcommands =
            {
                InitCommand.Command,
                PreviewCommand.Command,
                BuildCommand.Command,
                LicenseCommand.Command,
            }
        };

        ParseResult parseResult = rootCmd.Parse(args);
        // A missing flag gives null, which compares unequal to true and leaves verbose output off.
        Log.Verbose = parseResult.GetValue<bool?>("--verbose") == true;
        
        // Run the command
        var returnCode = await parseResult.InvokeAsync();

        // Comput the execution time
        if (new string?[] { "build", "init"}.Contains(parseResult.Tokens.FirstOrDefault()?.Value.ToLower()))
        {
            // Only the first token is checked, lowercased, so "Build init" qualifies but "-v
            // build" does not. Seconds use three decimals, for example 2.5 seconds prints as
            // 2.500. The second argument passes whether the command returned zero.
            Log.Message($"Executed in {(DateTime.UtcNow - StartedAt).TotalSeconds:N3} seconds.",returnCode == 0);
        }
        
        return returnCode;
        
    }
}
