using static PelbeTor.Cli.Tests.Pelbetor;

namespace PelbeTor.Cli.Tests;

public class BuildTests
{
    [Fact]
    public void BuildsAFolderIntoADatabaseWithItsCabinet()
    {
        var folder = NewFolder();
        SmallProject(folder);

        var (code, output) = Run(folder, "build");

        Assert.True(code == 0, output);
        var msi = Path.Join(folder, "demo-app-installer.msi");
        var files = Rows(msi, "File");
        Assert.Equal(["App.exe", "Lib.dll"], files.Select(r => r[2]).Order());
        var lib = files.Single(r => r[2] == "Lib.dll");
        var components = Rows(msi, "Component");
        var libComponent = components.Single(r => r[0] == lib[1]);
        var libDirectory = Rows(msi, "Directory").Single(r => r[0] == libComponent[2]);
        Assert.Equal(["INSTALLFOLDER", "bin"], libDirectory[1..]);
        // The InstallFolder value is written in the 64-bit view that its locator searches.
        var installFolderComponent = Rows(msi, "Registry").Single(r => r[3] == "InstallFolder")[5];
        Assert.Equal("260", components.Single(r => r[0] == installFolderComponent)[3]);
        Assert.Equal(["1", "2", "", "#Media1.cab"], Rows(msi, "Media").Single()[..4]);
        Assert.Contains(Rows(msi, "Property"), r => r is ["ProductVersion", "1.2.3"]);

        var cab = Path.Join(folder, "Media1.cab");
        Assert.Equal(0, Tool("sh", "-c", $"msiinfo extract '{msi}' Media1.cab > '{cab}'").Code);
        var listing = Tool("gcab", "-t", cab).Output;
        Assert.Contains(lib[0], listing);
        Assert.Matches(@"Executed in [0-9.]+ seconds\.", output);
        Assert.False(File.Exists(Path.Join(folder, "MSIDBOPEN_TRANSACT")));
    }

    [Fact]
    public void BuildsEverySectionIntoItsTables()
    {
        var folder = NewFolder();
        Write(folder, "app/App.exe", "main");
        Write(folder, "app/skip.log", "skipped");
        Write(folder, "app/cache/c.tmp", "skipped");
        Write(folder, "app/cachedata/kept.txt", "kept");
        Write(folder, "extra/settings.json", "{}");
        Write(folder, "assets/appicon.ico", "\0\0\u0001\0");
        Write(folder, "assets/License.rtf", "{\\rtf1 Licence}\n");
        Write(folder, "dialogs/MainDialog.yaml", """
            dialog:
              name: MainDlg
              firstControl: Licence
            controls:
              - type: ScrollableText
                name: Licence
                text: LicenseText
              - type: PushButton
                name: Next
                text: Next
                events:
                  - event: EndDialog
                    argument: Return
            """);
        Write(folder, "msi-package.yaml", """
            arguments:
              - name: Version
                defaultValue: 1.0.0
            package:
              productName: Every App
              manufacturer: Acme
              description: Every section
              version: $<Version>
              productCode: 1a1f8c2e-3b4d-4c5e-8f90-1a2b3c4d5e6f
              upgradeCode: 2b2e9d3f-4c5e-4d6f-9012-2b3c4d5e6f70
              productIconSource: assets/appicon.ico
              outputFileName: every.msi
              properties:
                MYPROP: hello
            files:
              - source: app
                installFolder: true
                exclude: [skip.log, cache]
              - source: extra/settings.json
                targetDirectory: CommonAppDataFolder
                target: '[Manufacturer]\[ProductName]\appsettings.json'
            dialogs:
              - source: dialogs
            assets:
              - name: LicenseText
                source: assets/License.rtf
            services:
              - name: EverySvc
                displayName: Every Service
                executable: App.exe
                arguments: --service
            iniFiles:
              - filename: every.ini
                sections:
                  - section: Main
                    items:
                      - key: Server
                        value: '[MYPROP]'
            environment:
              - name: EVERY_HOME
                value: '[INSTALLFOLDER]'
            customActions:
              - action: SetSomething
                sourceType: Property
                source: SOMEPROP
                target: '1'
                schedule: AfterInstallFiles
            registry:
              - root: CurrentUser
                key: Software\Acme\Every
                name: Mode
                value: fast
              - root: LocalMachine
                key: Software\Acme\Every
                name: Mode
                property: EVERYMODE
            shortcuts:
              - name: Every App
                targetDirectory: ProgramFiles64Folder
                target: '[Manufacturer]\[ProductName]\App.exe'
                iconSource: assets/appicon.ico
              - name: Website
                target: https://example.com/
            extensions:
              - programId: Acme.Every.1
                extension: evr
                handlerDirectory: ProgramFiles64Folder
                handler: '[Manufacturer]\[ProductName]\App.exe'
                verbs:
                  - verb: Open
            """);

        var (code, output) = Run(folder, "build", "--arg", "Version=2.3.4");

        Assert.True(code == 0, output);
        var msi = Path.Join(folder, "every.msi");
        var properties = Rows(msi, "Property");
        Assert.Contains(properties, r => r is ["ProductVersion", "2.3.4"]);
        Assert.Contains(properties, r => r is ["MYPROP", "hello"]);
        var files = Rows(msi, "File");
        Assert.Equal(["App.exe", "Website.url", "appsettings.json", "kept.txt"], files.Select(r => r[2].Split('|')[^1]).Order(StringComparer.Ordinal));
        var app = files.Single(r => r[2] == "App.exe")[0];
        var icon = Rows(msi, "Icon").Single()[0];
        Assert.Contains(properties, r => r is ["ARPPRODUCTICON", _] && r[1] == icon);
        Assert.Equal("LicenseText", Rows(msi, "Binary").Single()[0]);
        Assert.Contains(Rows(msi, "Control"), r => r is ["MainDlg", "Licence", "ScrollableText", ..] && r[9] == "{\\rtf1 Licence}");
        Assert.Contains(Rows(msi, "ControlEvent"), r => r is ["MainDlg", "Next", "EndDialog", "Return", ..]);
        var service = Rows(msi, "ServiceInstall").Single();
        Assert.Equal(["EverySvc", "Every Service"], service[1..3]);
        Assert.Equal("--service", service[10]);
        Assert.Equal(["every.ini", "WindowsFolder", "Main", "Server", "[MYPROP]"], Rows(msi, "IniFile").Single()[1..6]);
        Assert.Equal(["=-*EVERY_HOME", "[INSTALLFOLDER]"], Rows(msi, "Environment").Single()[1..3]);
        Assert.Contains(Rows(msi, "CustomAction"), r => r is ["SetSomething", "51", "SOMEPROP", "1", ..]);
        Assert.Contains(Rows(msi, "InstallExecuteSequence"), r => r[0] == "SetSomething");
        var registry = Rows(msi, "Registry");
        Assert.Contains(registry, r => r is [_, "1", "Software\\Acme\\Every", "Mode", "fast", _]);
        Assert.Contains(registry, r => r is [_, "0", ".evr", "", "Acme.Every.1", _] && r[5] == app);
        Assert.Contains(registry, r => r[2] == "Acme.Every.1\\shell\\open\\command");
        Assert.Contains(Rows(msi, "AppSearch"), r => r[0] == "EVERYMODE");
        var shortcuts = Rows(msi, "Shortcut");
        Assert.Contains(shortcuts, r => r[2] == "Every App" && r[3] == app && r[8] == icon);
        Assert.Contains(shortcuts, r => r[2] == "Website");
    }

    [Fact]
    public void ListsEveryValidationErrorAndBuildsNothing()
    {
        var folder = NewFolder();
        Write(folder, "app/a.txt", "a");
        Write(folder, "msi-package.yaml", """
            package:
              productName: Broken
              version: 1.0.0
            files:
              - source: app
                targetDirectory: NoSuchFolder
            dialogs:
              - source: dialogs
            shortcuts:
              - name: App
                target: App.exe
                iconSource: missing.ico
            registry:
              - key: Software\Acme
                value: v
                property: PROP
            customActions:
              - action: Deferred
                executionContext: [InScript]
                scheduleType: FirstSequence
                source: S
                target: T
            """);
        var dialog = """
            dialog:
              name: SameDlg
            controls:
              - type: Text
                name: A
                nextControl: Nowhere
              - type: Text
                name: A
                property: 1bad
            """;
        Write(folder, "dialogs/OneDialog.yaml", dialog);
        Write(folder, "dialogs/TwoDialog.yaml", dialog);

        var (code, output) = Run(folder, "build");

        Assert.Equal(1, code);
        Assert.Contains("Files: Exactly one 'Files' entry must be marked as 'InstallFolder: true'", output);
        Assert.Contains("Package.Manufacturer: The Manufacturer field is required.", output);
        Assert.Contains("Package.ProductCode: The ProductCode field is required.", output);
        Assert.Contains("Files[0].TargetDirectory: The targetDirectory specified is invalid: 'NoSuchFolder'.", output);
        Assert.Contains("The dialog name 'SameDlg' is duplicated.", output);
        Assert.Contains("Dialogs: The control name 'SameDlg.A' is duplicated.", output);
        Assert.Contains("The nextControl 'Nowhere' declared in 'SameDlg.A' does not exist.", output);
        Assert.Contains("Shortcuts[0].IconSource: The 'IconSource' file does not exists:", output);
        Assert.Contains("Registry[0].Property.Registry[0].Value: A value cannot be specified when a property is associated.", output);
        Assert.Contains("CustomActions[0].ExecutionContext: InScript (deferred) execution context must set ScheduleType to 'Always'.", output);
        Assert.Contains("SameDlg.Controls[1].Property: The property name should contain only letters and numbers", output);
        Assert.Contains("There are validation errors. The build was canceled.", output);
        Assert.Empty(Directory.GetFiles(folder, "*.msi"));
    }

    [Fact]
    public void StopsOnACompileErrorWithoutADatabase()
    {
        var folder = NewFolder();
        var file = SmallProject(folder);
        File.WriteAllText(file, File.ReadAllText(file).Replace("package:", "package:\n  properties:\n    ProductName: Twice"));

        var (code, output) = Run(folder, "build");

        Assert.NotEqual(0, code);
        Assert.Contains("The property name 'ProductName' is not unique.", output);
        Assert.Empty(Directory.GetFiles(folder, "*.msi"));
        Assert.False(File.Exists(Path.Join(folder, "MSIDBOPEN_TRANSACT")));
    }
}
