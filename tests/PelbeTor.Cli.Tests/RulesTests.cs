/*
 * Checks in-process the rules for loading a project and placing its files: how build arguments are
 * split and refused, how YAML placeholders are filled, how paths are classified, where files land
 * and how long names are shortened. Each test builds the model directly, or writes a YAML file
 * into a fresh folder with the imported NewFolder and Write helpers and loads it. Each test then
 * asserts on the resulting values.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Yaml;
using static PelbeTor.Cli.Tests.Pelbetor;

namespace PelbeTor.Cli.Tests;

/// <summary>
/// The rules that loading a project and placing its files rest on, run in-process.
/// </summary>
public class RulesTests
{
    [Fact]
    public void BuildArgumentsSplitAtTheFirstEqualsSignAndRefuseOthers()
    {
        // Only the first equals sign splits, so "path=a=b" gives key "path" with value "a=b", and
        // "empty=" gives an empty value.
        var preLoad = new InstallerProjectPreLoad { BuildArguments = ["path=a=b", "empty="] };

        Assert.Equal("a=b", preLoad.BuildArgumentsParsed["path"]);
        Assert.Equal("", preLoad.BuildArgumentsParsed["empty"]);
        // The setter itself rejects an entry with no equals sign and a repeated key.
        Assert.Throws<ApplicationException>(() => preLoad.BuildArguments = ["novalue"]);
        Assert.Throws<ApplicationException>(() => preLoad.BuildArguments = ["k=1", "k=2"]);
    }

    [Fact]
    public void ArgumentsReplaceTheirPlaceholdersLiterallyOrTakeTheirDefaults()
    {
        var folder = NewFolder();
        var file = Write(folder, "msi-package.yaml", """
            arguments:
              - name: Name
                defaultValue: Default Name
              - name: Text
                defaultValue: Default Text
              - name: Blank
                defaultValue:
            package:
              productName: $<Name>
              description: $<Text> and $<Text>
              manufacturer: $<Unknown>
              version: 1.0.0$<Blank>
            """);

        // The override for Name replaces its default, while Text and Blank fall back to their
        // declared defaults.
        var project = YamlLoader.LoadProject(file, ["Name=a$1"]);

        // The value goes in literally, so "$1" is not read as a substitution group.
        Assert.Equal("a$1", project.Package.ProductName);
        Assert.Equal("Default Text and Default Text", project.Package.Description);
        // A placeholder with no declared argument stays in the text unchanged.
        Assert.Equal("$<Unknown>", project.Package.Manufacturer);
        // An empty default removes its placeholder, leaving "1.0.0".
        Assert.Equal("1.0.0", project.Package.Version.ToString());
        // The root directory is the folder that holds the YAML file.
        Assert.Equal(folder, project.ProjectRootDirectory);
    }

    [Fact]
    public void PathTypesFollowExistenceExtensionsAndWindowsSeparators()
    {
        var folder = NewFolder();

        // An existing folder is a directory, a missing path with an extension counts as a file,
        // and a missing extensionless path under the folder is invalid.
        Assert.Equal(PathType.Directory, folder.GetPathType());
        Assert.Equal(PathType.File, Path.Join(folder, "missing.txt").GetPathType());
        Assert.Equal(PathType.Directory, @"Missing\Folder".GetPathType());
        Assert.Equal(PathType.Invalid, Path.Join(folder, "missing").GetPathType());
    }

    [Fact]
    public void TargetDirectoriesComeFromTheSourceTypeAndTheTarget()
    {
        var folder = NewFolder();
        Write(folder, "app/a.txt", "a");
        var project = new InstallerProject
        {
            ProjectRootDirectory = folder,
            Package = new InstallerPackage { Manufacturer = "Acme", ProductName = "Demo" },
        };

        // A directory source with no target goes under ProgramFiles64Folder, then the
        // manufacturer, then the product name.
        Assert.Equal(@"ProgramFiles64Folder\Acme\Demo", new InstallerFile { Source = "app" }.GetResolvedTargetDirectoryPath(project));
        // The surrounding backslashes of the target are dropped, and the target replaces the
        // manufacturer and product part.
        Assert.Equal(@"ProgramFiles64Folder\Custom", new InstallerFile { Source = "app", Target = @"\Custom\" }.GetResolvedTargetDirectoryPath(project));
        // For a file source, [Manufacturer] is filled in and the last segment, b.txt, is taken as
        // the file name, leaving WindowsFolder\Acme\sub.
        Assert.Equal(@"WindowsFolder\Acme\sub", new InstallerFile { Source = "app/a.txt", TargetDirectory = "WindowsFolder", Target = @"[Manufacturer]\sub\b.txt" }
            .GetResolvedTargetDirectoryPath(project));
        Assert.Equal("WindowsFolder", new InstallerFile { Source = "app/a.txt", TargetDirectory = "WindowsFolder" }.GetResolvedTargetDirectoryPath(project));
        // A source that matches nothing under the root fails to resolve.
        var missing = Assert.Throws<ApplicationException>(() => new InstallerFile { Source = "nothing" }.GetResolvedTargetDirectoryPath(project));
        Assert.Contains("Invalid 'Files' source", missing.Message);
    }

    [Fact]
    public void LongFileNamesGetAGeneratedShortName()
    {
        Assert.Equal("short.txt", "short.txt".GetFileShortName());
        // A name that doesn't fit becomes a letter, seven more characters and at most three
        // extension characters, then a pipe and the full name.
        Assert.Matches(@"^[a-z][a-z0-9_]{7}\.jso\|averylongname\.json$", "averylongname.json".GetFileShortName());
        Assert.Matches(@"^[a-z][a-z0-9_]{7}\.x\|longername\.x$", "longername.x".GetFileShortName());
        // A twelve-character name with no extension also gets a generated short name, with no dot.
        Assert.Matches(@"^[a-z][a-z0-9_]{7}\|twelvechars1$", "twelvechars1".GetFileShortName());
    }
}
