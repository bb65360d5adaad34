/*
 * Defines the init subcommand, which takes an optional template name or URL, repeatable template
 * arguments and an overwrite flag, and passes them to InitializationProcessor.Process when it
 * runs. The command object is built once in the static constructor, so it is ready as soon as the
 * class is first used. The action logs a start message, awaits the processor, and then logs a
 * success message.
 */
using System.CommandLine;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Commands.Init;

internal class InitCommand
{
    /// <summary>
    /// Gets or Sets the root Command.
    /// </summary>
    public static Command Command { get; private set; }

    static InitCommand()
    {
        // The template argument takes zero or one value. When it is absent, the action falls back
        // to Welcome_Browse, which is the default listed in the help text.
        Command = new Command("init")
        {
            Arguments =
            {
                new Argument<string>("template")
                {
                    Description = $"The template name or URL to be used in initialization. For complete list of embedded templates run `pelbetor init --help`. Default 'Welcome_Browse'.",
                    Arity = ArgumentArity.ZeroOrOne,
                },
            },
            Options =
            {
                new Option<string[]>("--argument", "--arg", "-a")
                {
                    Description = "Initialization argument(s) requested by template. E.g.: --arg \"Product Name=DemoApp\" --arg \"version=1.2.3\"",
                    Arity = ArgumentArity.ZeroOrMore
                },
                new Option<bool>("--overwrite")
                {
                    Description = "Overwrite files that already exists. ",
                    Arity = ArgumentArity.ZeroOrOne
                }
            },

            Description = """
                          Initializes a new PelbeTor project for you so you can immediately generate your Windows Installer (*.msi).

                          It usually creates a msi-package.yaml file and \msi-package directory with dialogs YAMLs and assets.

                          Did something different and awesome? Share your template on https://installer-tools.example/templates.

                          You can initialize a package project referencing a URL or an embedded template.

                          Available embedded template options:
                          - NoUI
                          - Welcome
                          - Welcome_Browse (Default)
                          - Welcome_Config
                          - Welcome_LicenseAgreement
                          - Welcome_LicenseAgreement_Browse
                          - Welcome_LicenseAgreement_Config
                          - Welcome_LicenseAgreement_Config_Browse

                          Usage examples:

                          pelbetor init Welcome_LicenseAgreement_Browse

                          pelbetor init https://installer-tools.example/downloads/templates/welcome-browse.7z

                          """
        };

        // If Process throws, the success message is not logged and the exception propagates out of
        // the action.
        Command.SetAction(async parseResult =>
        {
            Log.Information("Initializing a new PelbeTor project...");
            var template = parseResult.GetValue<string>("template") ?? "Welcome_Browse";
            // With no --arg given, an empty array replaces the null, so the processor always
            // receives an array.
            var templateArguments = parseResult.GetValue<string[]>("--argument") ?? [];
            // Without --overwrite this reads false. The flag is passed straight through, so the
            // processor decides how existing files are handled.
            var overwrite = parseResult.GetValue<bool>("--overwrite");
            await InitializationProcessor.Process(template, templateArguments, overwrite);
            Log.Success("\nThe template was initialized. You can now run 'pelbetor build'.");
            return;
        });
    }
}
