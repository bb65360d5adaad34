/*
 * Creates a project from a template: an embedded template name, matched case-insensitively, or an
 * absolute http/https URL that is downloaded. The template bytes are 7z-decompressed into a new
 * temp folder. Every .yaml, .yml, .txt and .rtf file there has its $$<Name> or $$<Name::default>
 * placeholders replaced, taking --arg values first and console prompts otherwise. Answers are
 * cached by name across all files. The temp contents are then moved into the current directory,
 * honouring the overwrite flag, and the temp folder is deleted.
 */
using System.Text.RegularExpressions;
using PelbeTor.Cli.Templates;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Commands.Init;

internal class InitializationProcessor
{
    /// <summary>
    /// The template argument is compared against these names ignoring case, and the spelling from
    /// this list is what TemplatesData.Deserialize receives.
    /// </summary>
    public static readonly string[] TemplateEmbeddedOptions =
    [
        "NoUI",
        "Welcome",
        "Welcome_Browse",
        "Welcome_Config",
        "Welcome_LicenseAgreement",
        "Welcome_LicenseAgreement_Browse",
        "Welcome_LicenseAgreement_Config",
        "Welcome_LicenseAgreement_Config_Browse"
    ];

    /// <summary>
    /// When a placeholder's default is exactly one of these, the default is replaced by a computed
    /// value from HandleDirective.
    /// </summary>
    public static readonly string[] Directives =
    [
        "new-guid!",
        "publish-folder!"
    ];

    /// <summary>
    /// Compared exactly with FileInfo.Extension, which is case-sensitive, so for example a file
    /// ending in .YAML is not processed.
    /// </summary>
    public static readonly string[] SupportedFiles =
    [
        ".yaml",
        ".yml",
        ".txt",
        ".rtf"
    ];

    /// <summary>
    /// Holds every resolved placeholder value by name. Keys ignore case, so "Version" and "version"
    /// share one answer. After processing, it also shows which --arg keys were actually used.
    /// </summary>
    private static readonly Dictionary<string, string> _promptedValues = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Holds the KEY=VALUE pairs parsed by AddArguments. Keys ignore case, so two keys that differ
    /// only in case count as duplicates.
    /// </summary>
    private static readonly Dictionary<string, string> _argsValues = new(StringComparer.OrdinalIgnoreCase);

    public static async Task Process(string? template, string[] args, bool overwrite)
    {
        MemoryStream? memStream = null;

        // create a temp directory to work
        string tempPath = Path.Join(Path.GetTempPath(), "pelbetor", Guid.NewGuid().ToString());

        // template is an embedded or URL
        string? embeddedTemplate = TemplateEmbeddedOptions.FirstOrDefault(x => template!.ToLower() == x.ToLower());
        // An embedded name wins; a URL is tried only when no embedded name matched.
        if (!string.IsNullOrEmpty(embeddedTemplate))
        {
            Log.Information($"\nTemplate is an embedded option: '{embeddedTemplate}'\n");
            byte[] embeddedTemplateData = TemplatesData.Deserialize(embeddedTemplate);
            memStream = new MemoryStream(embeddedTemplateData);
        }

        if (memStream == null)
        {
            // Only absolute URIs get past this check. A bare name that matched no embedded
            // template falls through to the "could not be resolved" error. An absolute local path
            // parses as a file: URI and fails the http/https scheme check.
            if (Uri.TryCreate(template, UriKind.Absolute, out Uri? uri))
            {
                // validate url scheme
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    throw new ApplicationException(
                        $"The URL template provided is not a valid URL: '{template}'. Run pelbetor init --help for more information.");
                }

                Log.Information($"\nTemplate is an URL: '{uri}'. Downloading it...\n");
                using HttpClient httpClient = new();
                // The whole archive is read into memory before it is decompressed.
                byte[] urlTemplate = await httpClient.GetByteArrayAsync(uri);
                Log.Information($"Template downloaded {urlTemplate.Length}bytes.");
                memStream = new MemoryStream(urlTemplate);
            }
        }

        if (memStream == null)
        {
            throw new ApplicationException(
                $"The template provided could not be resolved: '{template}'. You need to provide an embedded template name or a valid HTTP URL. Run pelbetor init --help for more information.");
        }

        Log.Trace($"Creating temporary directory: {tempPath}.");
        // The folder is unique per run because its name is a new GUID under the system temp path.
        Directory.CreateDirectory(tempPath);

        Log.Trace($"Decompressing template.");
        Decoder7z.Decompress(memStream, tempPath);

        // preprocess
        Log.Information("Processing template files.");
        // The file list is taken once, recursively, so files in nested template folders are
        // processed as well.
        string[] files = Directory.GetFiles(tempPath, "*", SearchOption.AllDirectories);
        // Arguments are parsed only here, so a malformed or duplicate --arg throws
        // ApplicationException before any template file is rewritten.
        AddArguments(args);
        // For example, "$$<Product Code::new-guid!>" gives group 1 "Product Code" and group 2
        // "new-guid!", while "$$<Version>" has no group 2 and so an empty default. Names allow
        // letters, digits, spaces, underscores and hyphens. The default uses greedy .+, so it runs
        // to the last '>' on that line.
        string placeholderRegexPattern = @"\$\$<([A-Za-z0-9 _-]+)(?:::(.+))?>";

        Log.Information("Searching and waiting for prompts...\n");
        foreach (string file in files)
        {
            Log.Trace($"Processing {file}... ");
            FileInfo fileInfo = new FileInfo(file);
            if (!SupportedFiles.Contains(fileInfo.Extension))
            {
                Log.Trace($"{fileInfo.FullName} skipped.");
                continue;
            }

            string contents = File.ReadAllText(file);
            // Matches are resolved in file order, so the first file that uses a name triggers its
            // prompt and later files reuse the cached value.
            string finalContents = Regex.Replace(contents, placeholderRegexPattern, match =>
            {
                string placeholder = match.Groups[1].Value;
                string defaultValue = match.Groups[2].Success ? match.Groups[2].Value : string.Empty;
                string resolvedValue = HandlePlaceholderAndDirectives(placeholder, defaultValue);

                Log.Trace($"Placeholder: {placeholder}, Default: {defaultValue}, Resolved value: {resolvedValue}\n");

                return resolvedValue;
            });

            // Every supported file is rewritten, even when no placeholder matched.
            File.WriteAllText(file, finalContents);
            Log.Trace("done.");
        }

        // An --arg key that no placeholder asked for only produces a warning. This check works
        // because HandlePlaceholderAndDirectives copies each used argument into _promptedValues.
        _argsValues.Keys.ToList().ForEach(key =>
        {
            if (!_promptedValues.ContainsKey(key))
            {
                Log.Warning($"The argument key '{key}' was not found in files.");
            }
        });

        // move
        MoveTempDirectory(tempPath, Environment.CurrentDirectory, overwrite);
        // Deleted recursively after the move, which also removes any files and folders that were
        // skipped because they already existed in the target.
        Directory.Delete(tempPath, true);

        Log.Success($"\nProcessing template files finished.");
    }

    /// <summary>
    /// Each argument is split at its first '=', so "a=b=c" gives key "a" and value "b=c". An index
    /// of 0 or less rejects both a missing '=' and an empty key such as "=x". "x=" is accepted with
    /// an empty value.
    /// </summary>
    private static void AddArguments(string[] args)
    {
        foreach (string arg in args)
        {
            int index = arg.IndexOf('=');
            if (index <= 0)
            {
                throw new ApplicationException(
                    $"Argument in invalid format: '{arg}'. Expected format: --arg \"Product Code=0ac046ac-7147-40b9-98e3-f884eb963db5\".");
            }

            string key = arg.Substring(0, index);
            if (_argsValues.ContainsKey(key))
            {
                throw new ApplicationException($"The --arg key is duplicated: {key}.");
            }

            _argsValues.Add(key, arg.Substring(index + 1));
        }
    }

    /// <summary>
    /// Looks up the value in this order: a cached answer, then an --arg value (which is then
    /// cached), then a console prompt. The prompt shows the default in parentheses, with a
    /// directive shown as its computed value, for example "Product Code (&lt;new guid&gt;): ".
    /// </summary>
    private static string HandlePlaceholderAndDirectives(string name, string defaultValue)
    {
        // we already prompted them
        if (_promptedValues.TryGetValue(name, out string? existingValue))
        {
            return existingValue;
        }

        // we already have a keyset argument
        if (_argsValues.TryGetValue(name, out existingValue))
        {
            _promptedValues[name] = existingValue;
            return existingValue;
        }

        string? directive = null;
        // The directive is matched case-sensitively and computed before prompting. A new-guid!
        // default therefore generates a GUID once per prompted name, even if the user then types
        // their own value.
        if (Directives.Contains(defaultValue))
        {
            directive = HandleDirective(defaultValue);
        }

        Console.Write($"{name}"
                      + $"{(string.IsNullOrEmpty(defaultValue) ? string.Empty : $" ({directive ?? defaultValue})")}"
                      + $": ");
        // ReadLine returns null at end of input. IsNullOrEmpty treats null like an empty answer,
        // so the directive value or the default is used.
        string answer = Console.ReadLine()!;
        _promptedValues[name] = !string.IsNullOrEmpty(answer) ? answer : directive ?? defaultValue;
        return _promptedValues[name];
    }

    private static string HandleDirective(string directive)
    {
        // The only inputs are members of Directives; publish-folder! yields a fixed relative path.
        return directive switch
        {
            "new-guid!" => Guid.NewGuid().ToString(),
            "publish-folder!" => $"bin\\release\\net10.0\\publish\\win-x64",
            _ => string.Empty
        };
    }

    /// <summary>
    /// Moves only the top-level files and subdirectories; each subdirectory moves as a whole. With
    /// overwrite false, an existing target folder is skipped entirely rather than merged. With
    /// overwrite true, it is deleted and replaced.
    /// </summary>
    private static void MoveTempDirectory(string sourceDir, string targetDir, bool overwrite)
    {
        // Move files
        string[] files = Directory.GetFiles(sourceDir);
        foreach (string filePath in files)
        {
            string fileName = Path.GetFileName(filePath);
            string destFilePath = Path.Combine(targetDir, fileName);
            if (File.Exists(destFilePath) && !overwrite)
            {
                Log.Warning(
                    $"Skipping file that already exists because --override option is false. Use an empty directory to avoid a broken project. File: {destFilePath}");
                continue;
            }

            // Passes true for overwrite because the existence and overwrite check above has
            // already decided whether this file moves.
            File.Move(filePath, destFilePath, true);
        }

        // move directories
        string[] subDirs = Directory.GetDirectories(sourceDir);
        foreach (string subDir in subDirs)
        {
            string subDirName = Path.GetFileName(subDir);
            string destSubDir = Path.Combine(targetDir, subDirName);
            if (Directory.Exists(destSubDir) && !overwrite)
            {
                Log.Warning(
                    $"Skipping directory that already exists because --override option is false. Use an empty directory to avoid a broken project. Directory: {destSubDir}");
                continue;
            }

            if (Directory.Exists(destSubDir))
            {
                Directory.Delete(destSubDir, true);
            }

            // Copies and deletes where the temp folder is on another volume than the target.
            Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(subDir, destSubDir);
        }
    }
}
