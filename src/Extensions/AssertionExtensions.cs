/*
 * Extension helpers that turn project values into MSI text and check project input. Short names
 * and IDs get their random parts from a cryptographic generator. Those parts are checked against
 * two static dictionaries that live for the whole process. Path helpers resolve entries against
 * the project root and sort paths into file or directory. The validation helpers append
 * ValidationResult entries to a caller's list instead of throwing.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Enums;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace PelbeTor.Cli.Extensions;

internal static class BooleanExtensions
{
    /// <summary>
    /// True gives "yes" and false gives an empty string.
    /// </summary>
    internal static string ToMsiFlagProperty(this bool value)
    {
        return value ? "yes" : string.Empty;
    }
}

internal static class EnumExtensions
{
    /// <summary>
    /// ORs the numeric values together: values 1 and 2 give 3, and an empty array gives 0.
    /// </summary>
    public static int Combine(this DialogAttributes[] values)
    {
        var result = 0;

        foreach (var value in values)
            result |= (int)value;

        return result;
    }

    /// <summary>
    /// Same as Combine for any element type, converting each value with Convert.ToInt32, which
    /// throws for values that cannot be converted or do not fit in an int.
    /// </summary>
    public static int CombineEnum<T>(this T[] values)
    {
        var result = 0;
        foreach (var value in values)
            result |= Convert.ToInt32(value);
        return result;
    }
}

internal static class GuidExtensions
{
    /// <summary>
    /// The "B" format wraps the hyphenated GUID in braces; ToUpper then makes the hex digits upper
    /// case.
    /// </summary>
    public static string ToMsiGuid(this Guid guid)
    {
        return guid.ToString("B").ToUpper();
    }

    /// <summary>
    /// A null GUID yields Guid.Empty in the same braced, upper-case form.
    /// </summary>
    public static string ToMsiGuid(this Guid? guid)
    {
        return guid?.ToString("B").ToUpper() ?? Guid.Empty.ToString("B").ToUpper();
    }
}

internal static class StringExtensions
{
    /// <summary>
    /// Random short name as key, original name as value; shared by directory and file names so
    /// neither reuses a key the other has drawn.
    /// </summary>
    private static readonly Dictionary<string, string> _shortNames = [];
    /// <summary>
    /// Shared by all GetId calls for the life of the process.
    /// </summary>
    private static readonly Dictionary<string, string> _installationId = [];

    /// <summary>
    /// Draws 8-character names until one is unused and starts with a letter, then returns
    /// "shortname|folderName" with the short part lower-cased, for example "k3xpab9q|Program
    /// Files".
    /// </summary>
    internal static string GetDirectoryShortName(this string folderName)
    {
        string shortName;
        do
        {
            shortName = RandomString();
        } while (_shortNames.ContainsKey(shortName) || !char.IsAsciiLetter(shortName[0])); // Must start with a letter

        Output.Log.Trace($"Short name '{shortName}' for '{folderName}' generated. ", true);
        _shortNames.Add(shortName, folderName);
        return shortName.ToLower() + '|' + folderName;
    }

    /// <summary>
    /// A name whose stem has at most 8 characters and whose extension has at most 4 including the
    /// dot is returned unchanged with no "|" part: "setup.exe" stays "setup.exe". Otherwise a
    /// random name is used, so "application.config" becomes something like
    /// "qwer1t2y.con|application.config".
    /// </summary>
    internal static string GetFileShortName(this string fileName)
    {
        string extension = Path.GetExtension(fileName);

        // Only a warning; a name without an extension is still shortened or kept by the rules
        // below.
        if (extension.Length == 0)
            Output.Log.Warning($"Make sure '{fileName}' is a file without extension otherwise there is a misconfigured File entry. ");

        // File name (8 chars max) + "." + extension (3 or fewer chars)
        if (Path.GetFileNameWithoutExtension(fileName).Length <= 8 && extension.Length <= 4) return fileName;

        // An extension longer than 4 characters is cut to its first 4, dot included: ".config"
        // becomes ".con".
        string extSample = extension.Length > 4 ? extension[..4] : extension; // Take at most 4 characters including the dot

        string shortName;

        do
        {
            shortName = RandomString();
        } while (_shortNames.ContainsKey(shortName) || !char.IsAsciiLetter(shortName[0])); // Must start with a letter

        Output.Log.Trace($"Short name '{shortName}' for '{fileName}' generated. ", true);
        _shortNames.Add(shortName, fileName);
        return shortName.ToLower() + extSample + '|' + fileName;
    }

    internal static string GetFileVersion(this string fileName)
    {
        try
        {
            var versionInfo = FileVersionInfo.GetVersionInfo(fileName);
            var version = new Version(versionInfo.FileMajorPart,
                                      versionInfo.FileMinorPart,
                                      versionInfo.FileBuildPart,
                                      versionInfo.FilePrivatePart);
            return version.ToString();
        }
        catch (Exception ex)
        {
            Output.Log.Warning($"Getting the file version for '{fileName}' failed. {ex.Message}");
            return "1.0.0.0"; // Default version if reading the version fails
        }
    }

    /// <summary>
    /// The ID is the first 3 characters of source plus length - 3 random ones, so "ProductFeature"
    /// with the default 30 gives "Pro" followed by 27 random characters. A source shorter than 3
    /// characters, or a length below 3, throws.
    /// </summary>
    internal static string GetId(this string source, int length = 30)
    {
        Output.Log.Trace($"Generating ID for '{source}': {length} length", true);
        // No random part can make an ID start with a letter when the source does not.
        if (!char.IsAsciiLetter(source[0]))
            throw new ArgumentException($"The ID source must start with a letter: '{source}'.", nameof(source));
        string id;

        do
        {
            // The loop repeats only when the ID is already recorded, since the prefix has already
            // been checked to start with a letter.
            id = source[..3] + RandomString(length - 3);
        } while (_installationId.ContainsKey(id) || !char.IsAsciiLetter(id[0])); // Must start with a letter

        // Recorded where the loop above looks, so an ID is never given twice.
        _installationId.Add(id, source);
        return id;
    }

    /// <summary>
    /// Adds the project directory to the path of the input if the given path is valid.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    internal static string AddProjectDirectory(this string path)
    {
        // A path that already exists, relative to the current directory or absolute, is returned
        // as given. Any other path is joined to the project root without checking that the result
        // exists.
        if (File.Exists(path)) return path;
        if (Directory.Exists(path)) return path;

        return Path.Join(InstallerProject.StaticProjectRootDirectory, path);
    }

    /// <summary>
    /// Picks characters uniformly from 63 symbols: 52 letters, the underscore and 10 digits. A
    /// given first character is therefore a letter 52 times in 63, which is how often the callers'
    /// letter check passes per draw.
    /// </summary>
    public static string RandomString(int length = 8)
    {
        const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_0123456789";

        StringBuilder stringBuilder = new StringBuilder(length);

        for (int i = 0; i < length; i++)
        {
            int index = RandomNumberGenerator.GetInt32(chars.Length);
            stringBuilder.Append(chars[index]);
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Simplified version that handles most common cases.
    /// </summary>
    /// <param name="path">The path as a string.</param>
    /// <returns>A <see cref="PathType"/> value indicating the type of the specified path.</returns>
    public static PathType GetPathType(this string path)
    {
        // Any extension makes the path a File even when nothing exists there, so "config\app.json"
        // is a File.
        if (File.Exists(path) || !string.IsNullOrEmpty(Path.GetExtension(path)))
            return PathType.File;
        if (Directory.Exists(path)) return PathType.Directory;
        // An extension-less path that does not exist counts as a Directory only if splitting on
        // backslashes gives two or more parts: "bin\tools" is a Directory, while "tools" and
        // "bin/tools" are Invalid.
        if (path.Split('\\', StringSplitOptions.RemoveEmptyEntries).Length > 1) return PathType.Directory;

        return PathType.Invalid;
    }

    /// <summary>
    /// Probes by opening the file for exclusive read and write. Success means true; an IOException
    /// or UnauthorizedAccessException means false, which includes a read-only file. A blank path or
    /// a missing file throws instead.
    /// </summary>
    public static bool IsFileNotLocked(this string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException(@"File path cannot be null or empty.", nameof(filePath));
        }

        if (!File.Exists(filePath))
        {
            throw new FileNotFoundException(@"File does not exist.", filePath);
        }

        FileStream? stream = null;

        try
        {
            // FileShare.None makes the open fail while any other handle is open; the stream is
            // closed in finally, so the probe itself leaves no lock behind.
            stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
        finally
        {
            stream?.Close();
        }
    }

    /// <summary>
    /// Each excluded entry is resolved under the project root and the file's Source folder. With
    /// root C:\p, Source "app" and entry "bin", C:\p\app\bin\x.dll matches. An empty list excludes
    /// nothing.
    /// </summary>
    public static bool IsFileOrDirectoryExcluded(this IEnumerable<string> excluded, InstallerProject project,
        InstallerFile installerFile, FileInfo fileInfo)
    {
        // Compares whole path segments, so an excluded "bin" matches "bin" and what it holds, not a
        // sibling such as "binaries".
        return excluded.Any(x =>
            (fileInfo.FullName + Path.DirectorySeparatorChar).StartsWith(Path.TrimEndingDirectorySeparator(new FileInfo(Path.Join(
                    project.ProjectRootDirectory,
                    installerFile.Source,
                    x
                )).FullName) + Path.DirectorySeparatorChar)
        );
    }

    /// <summary>
    /// "[HKEY]" yields an empty string, and a given key is returned unchanged. A null or empty key
    /// defaults to Software\Manufacturer\ProductName, spelled "SOFTWARE" when ALLUSERS is "1":
    /// manufacturer "M" and product "P" give "SOFTWARE\M\P".
    /// </summary>
    public static string GetRegistryKey(this string? registryKey, InstallerProject project)
    {
        if (registryKey == "[HKEY]") return string.Empty;
        if (string.IsNullOrEmpty(registryKey))
            return project.Package.PelbeTorProperties.ALLUSERS == "1"
                ? $"SOFTWARE\\{project.Package.Manufacturer}\\{project.Package.ProductName}"
                : $@"Software\{project.Package.Manufacturer}\{project.Package.ProductName}";
        return registryKey;
    }

    /// <summary>
    /// Only the first member name is examined. "ResolvedDialogs[2].Controls[0].Text", with dialog 2
    /// named "WelcomeDlg", becomes "WelcomeDlg", "Controls[0]", "Text", and any other member names
    /// are dropped. A missing index or a dialog that does not exist leaves the names unchanged.
    /// </summary>
    public static IEnumerable<string> FormatMemberNames(this IEnumerable<string> memberNames,
        InstallerProject project)
    {
        if (memberNames.FirstOrDefault()?.StartsWith("ResolvedDialogs") ?? false)
        {
            // Takes the first bracketed number in the name, which is the dialog index.
            var match = Regex.Match(memberNames.First(), @"\[(\d+)\]");
            if (match.Success)
            {
                int index = int.Parse(match.Groups[1].Value);

                var dialog = project.ResolvedDialogs.ElementAtOrDefault(index);
                if (dialog != null)
                    return memberNames.First().Split('.').Skip(1).Prepend(dialog.Dialog.Name);
            }

            return memberNames;
        }

        return memberNames;
    }

    /// <summary>
    /// True when the whole value is wrapped in square brackets: "[INSTALLFOLDER]" and "[]" match,
    /// while "a[B]" does not.
    /// </summary>
    public static bool IsPropertyFormat(this string value)
    {
        return Regex.IsMatch(value, @"^\[.*\]$");
    }
}

internal static class ValidationExtensions
{
    /// <summary>
    /// Adds up to three results, each tagged IconSource. The checks are independent, so a missing
    /// file is still checked for its extension and name.
    /// </summary>
    public static void ValidateIconSource(this List<ValidationResult> validations, string iconSource)
    {
        // An empty source means no icon.
        if (string.IsNullOrEmpty(iconSource)) return;

        // The source is resolved against the project root unless it already exists as given.
        var icon = new FileInfo(iconSource.AddProjectDirectory());

        if (!icon.Exists)
            validations.Add(new ValidationResult($"The 'IconSource' file does not exists: {iconSource.AddProjectDirectory()}",
                ["IconSource"]));
        // The comparison is case-sensitive, so "logo.ICO" is reported.
        if (icon.Extension != ".ico")
            validations.Add(
                new ValidationResult($"The 'IconSource' must be an *.ico file: {iconSource.AddProjectDirectory()}",
                    ["IconSource"]));

        // A letter followed by letters or digits only, so "my icon" and "app_icon" fail.
        string pattern = "^[A-Za-z][A-Za-z0-9]*$";
        string filename = icon.Name;

        // Cutting 4 characters assumes a ".ico" name; a shorter name is checked whole.
        if (!Regex.IsMatch(filename[..^Math.Min(4, filename.Length)], pattern)) // Drop extension ".ico"
        {
            validations.Add(new ValidationResult(
                $"The 'IconSource' file name must contain letters and numbers only, no space, and start with a letter: {icon.Name}",
                new[] { "IconSource" }
            ));
        }
    }
}

internal static class ValidationResultsExtensions
{
    /// <summary>
    /// Adds a result only when the assertion is false, listing the given member names; with no
    /// members the result names none.
    /// </summary>
    public static void Assert(this List<ValidationResult> validations, bool assertion, string errorMessage, params string[] members)
    {
        if (!assertion) validations.Add(new ValidationResult(errorMessage, [..members]));
    }
}
