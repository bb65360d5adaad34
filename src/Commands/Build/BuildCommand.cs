/*
 * Defines the "build" command: an optional project file argument and a repeatable KEY=VALUE
 * option. Its action picks the file, falling back to msi-package.yaml in the current directory,
 * and runs the license action. It then loads the YAML project with the arguments applied,
 * validates the whole object graph and compiles it with InstallerCompiler only if no validation
 * result came back. The exit code is 1 for a missing file or validation errors and 0 after
 * compiling.
 */
using PelbeTor.Cli.Compiler;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;
using PelbeTor.Cli.Utilities.Validation;
using PelbeTor.Cli.Utilities.Yaml;

namespace PelbeTor.Cli.Commands.Build;

internal static class BuildCommand
{
    public static System.CommandLine.Command Command { get; private set; }

    static BuildCommand()
    {
        Command = new System.CommandLine.Command("build")
        {
            Arguments =
            {
                new System.CommandLine.Argument<FileInfo>("file")
                {
                    Description =
                        "The project file to build. Default is 'msi-package.yaml'.",
                    Arity = System.CommandLine.ArgumentArity.ZeroOrOne,
                }
            },
            Options =
            {
                new System.CommandLine.Option<string[]>("--argument", "--arg", "-a")
                {
                    Description =
                        "Arbitrary build argument(s) as KEY=VALUE to replace values during YAML preprocessing. " +
                        "E.g.: --arg host=example.com --arg version=1.2.3",
                    Arity = System.CommandLine.ArgumentArity.ZeroOrMore,
                }
            },
            Description = @"Builds a Windows Installer (*.msi) file from an PelbeTor project.

Usage example:

pelbetor build

pelbetor build msi-package.yaml
",
        };

        Command.SetAction(async parseResult =>
        {
            FileInfo? file =
                parseResult.GetValue<FileInfo>("file") ??
                new FileInfo(Path.Join(Environment.CurrentDirectory, "msi-package.yaml"));

            // A missing default file and a missing explicit file give the same error, and the
            // command stops before the license check or any YAML loading.
            if (file == null || !file.Exists)
            {
                Log.Error($"Please provide a valid PelbeTor package file. File not found:\n{file?.FullName}");
                return 1;
            }

            // Runs only after the project file is known to exist, and before the YAML is loaded or
            // validated.
            await Cli.Commands.License.LicenseCommand.LicenseAction(parseResult);

            // With no --arg given, an empty array is passed, so the loader always gets a list. For
            // example, --arg host=example.com --arg version=1.2.3 passes two entries.
            string[]? arguments = parseResult.GetValue<string[]>("--argument") ?? [];
            InstallerProject project = YamlLoader.LoadProject(file.FullName, arguments);

            // validate
            Log.Information($"Parsing {file.FullName}");
            Log.Trace($"\nValidating package and dialog descriptors.");
            IList<System.ComponentModel.DataAnnotations.ValidationResult> validationResults =
                Validation.ValidateRecursively(project);
            if (validationResults.Count > 0)
            {
                Log.Information("\n");
                foreach (var result in validationResults)
                {
                    // A result naming at least one non-empty member is prefixed with those names,
                    // formatted by FormatMemberNames against the project and joined with '.'. A
                    // result without member names prints only its message.
                    if (result.MemberNames.Any(x => !string.IsNullOrEmpty(x)))
                    {
                        Log.Error(
                            $"{string.Join('.', result.MemberNames.FormatMemberNames(project))}: {result.ErrorMessage}");
                    }
                    else
                    {
                        Log.Error($"{result.ErrorMessage}");
                    }
                }

                // The errors are all logged first, so one run reports every problem before the
                // build is cancelled.
                Log.Error("\nThere are validation errors. The build was canceled.");
                return 1;
            }

            Log.Information("Validation passed.");

            using InstallerCompiler builder = new InstallerCompiler();
            // The using declaration disposes the compiler when the action returns, also when
            // Compile throws.
            builder.Compile(project);
            return 0;
        });
    }
}
