using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;
using System.Text.RegularExpressions;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace PelbeTor.Cli.Utilities.Yaml;

internal static class YamlLoader
{
    /// <summary>
    /// Used as a set, so each distinct warning is logged once per Load. It is cleared at the start
    /// of every preprocessed load.
    /// </summary>
    static Dictionary<string, byte> _preprocessWarnings = new();

    public static readonly IDeserializer DefaultDeserializer = new DeserializerBuilder()
        .WithNamingConvention(CamelCaseNamingConvention.Instance)
        .WithCaseInsensitivePropertyMatching()
        .IgnoreUnmatchedProperties()
        .WithTypeConverter(new ControlYamlTypeConverter()) // Custom converter
        .Build();

    /// <summary>
    /// With preloadedProject, $&lt;Name&gt; placeholders are replaced in the raw text before
    /// parsing, so they may appear anywhere in the file. Without it, the file is parsed as written.
    /// </summary>
    public static T Load<T>(string path, InstallerProjectPreLoad preloadedProject = null)
    {
        var yaml = File.ReadAllText(path);

        if (preloadedProject != null)
        {
            Log.Trace($"Preprocessing '{path}'");
            _preprocessWarnings.Clear();

            PreprocessYaml(ref yaml, preloadedProject);

            foreach (var warning in _preprocessWarnings.Keys)
                Log.Warning(warning);
        }


        return DefaultDeserializer.Deserialize<T>(yaml);
    }

    /// <summary>
    /// Two passes. The first parses the project as written, to read its argument definitions and
    /// defaults. The second substitutes them and parses the full project. Dialog files are loaded
    /// without substitution.
    /// </summary>
    public static InstallerProject LoadProject(string path, string[] buildArguments)
    {
        //
        // Pre-load main project, basically without applying build arguments
        var preLoaded = Load<InstallerProjectPreLoad>(path);
        preLoaded.BuildArguments = buildArguments;

        //
        // Now, re-load it, but applying default arguments and build overrides
        var project = Load<InstallerProject>(path, preLoaded);

        //
        // Iterate through the Dialogs markup extension and load the xml referenced there. 
        // If they are file(s), set the Resolved version; if it's a folder, load all Dialogs there and append to the Resolved ones
        foreach (var dialog in project.Dialogs ?? [])
        {
            // Dialog sources are resolved relative to the folder holding the project file.
            var sourceDialogFile = Path.Join(new DirectoryInfo(path).Parent.FullName,dialog.Source);
            var sourceType = sourceDialogFile.GetPathType();
            switch(sourceType)
            {
                // it's a file, add it
                case PathType.File:
                    var dlg = Load<InstallerUI>(sourceDialogFile);
                    dlg.OriginalPath = sourceDialogFile;
                    project.ResolvedDialogs.Add(dlg);
                    break;
                // it's a folder, add all files in the folder matching pattern
                case PathType.Directory:
                    // Not recursive. Only files whose names end in "Dialog.yaml" are loaded, in
                    // the order GetFiles returns them.
                    var matchingFiles = Directory.GetFiles(sourceDialogFile, "*Dialog.yaml");
                    foreach (var matchingFile in matchingFiles)
                    {
                        var matchingDialog = Load<InstallerUI>(matchingFile);
                        matchingDialog.OriginalPath = matchingFile;
                        project.ResolvedDialogs.Add(matchingDialog);
                    }
                    break;
                default:
                    throw new ApplicationException($"The path specified is invalid: '{sourceDialogFile}'"); // unknown or non-existant
            }
        }
        project.ProjectRootDirectory = Path.GetDirectoryName(path) ?? throw new ApplicationException($"Unable to find parent directory for: '{path}'");
        return project;
    }

    /// <summary>
    /// Search/replace markup in the loaded YAML - some variables are relevant at this point only. Pre-load, you may need this
    /// but it doesn't populate the entity.
    /// </summary>
    /// <param name="yaml"></param>
    /// <param name="preloadedProject"></param>
    private static void PreprocessYaml(ref string yaml, InstallerProjectPreLoad preloadedProject)
    {
        //
        // Replace build arguments
        foreach (var definedArg in preloadedProject.Arguments??new List<InstallerArgument>())
        {
            if (!preloadedProject.BuildArgumentsParsed.ContainsKey(definedArg.Name))
                _preprocessWarnings.TryAdd($"Build argument '{definedArg.Name}' not found. The initial value specified will be assumed.",0);

            // A value passed at build time overrides the definition's DefaultValue.
            var value = preloadedProject.BuildArgumentsParsed.GetValueOrDefault(definedArg.Name, definedArg.DefaultValue);

            // Pattern for the literal placeholder $<Name>; for an argument named Version it
            // matches $<Version>.
            var occurrence = $"\\$\\<{Regex.Escape(definedArg.Name)}\\>";
            var count = Regex.Count(yaml, occurrence);
            // "$" is doubled because Regex.Replace reads "$" in a replacement as a substitution
            // token. With the doubling, "a$1" is inserted as written.
            yaml = Regex.Replace(yaml, occurrence, value?.Replace("$", "$$") ?? string.Empty);
            Log.Trace($"Build argument '{definedArg.Name}' had {count} ocurrence(s)");
           
        }
    }
}
