/*
 * Turns an InstallerProject into an MSI package by way of a temporary build folder. The
 * constructor makes a fresh folder under the temp path, adds a cab subfolder, and opens the
 * working database inside it. Compile loads every table model from the project and writes the
 * tables out as intermediate files under data. It then imports those files back into the database,
 * committing after each one, and in preview mode shows a dialog. Compile only records the output
 * path; the package file is written when Dispose copies the MSIDBOPEN_TRANSACT file from the
 * current directory to that path and then removes the build folder.
 */
using PelbeTor.Cli.Compiler.Model;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler;

internal class InstallerCompiler: IDisposable
{
    /// <summary>
    /// A new GUID for each instance, so every compiler gets its own folder under temp/pelbetor and
    /// separate runs do not mix intermediate files.
    /// </summary>
    private readonly string BuildId;
    private readonly string BuildTempMsi;

    private readonly MsiDatabase _database;

    /// <summary>
    /// Stays empty until Compile reaches its end. Dispose copies the package only when this is set,
    /// so a Compile that throws leaves no output file.
    /// </summary>
    private string _output = string.Empty;

    /// <summary>
    /// Static and reassigned by each constructor, so it names the folder of the most recently
    /// constructed compiler, and that is the folder Dispose cleans up.
    /// </summary>
    internal static string BuildRootPath = string.Empty;

    public InstallerCompiler()
    {
        BuildId = Guid.NewGuid().ToString();
        BuildRootPath = Path.Join(Path.GetTempPath(), "pelbetor", BuildId);

        BuildTempMsi = Path.Join(BuildRootPath, "temp.msi");

        Directory.CreateDirectory(BuildRootPath);
        // The cab folder must exist before ExportCabFiles writes into it and ImportCab reads
        // Media1.cab from it.
        Directory.CreateDirectory(Path.Join(BuildRootPath, "cab"));
        Output.Log.Trace($"Build intermediate files path: {BuildRootPath}", breakLine: true);
        // Created last because temp.msi lives inside BuildRootPath, which must already exist.
        _database = new MsiDatabase(BuildTempMsi);
    }

    public FileInfo Compile(InstallerProject project, string? previewDialog = null)
    {
        Output.Log.Information("Building package project...");

        // These steps must keep this order: export writes out the tables that loading filled, and
        // import reads the files that export wrote.
        GenerateModel(project);

        ExportModelToFiles(project);

        ImportFilesIntoMsi(project);

        PreviewDialog(project, previewDialog);

        // Without an OutputFileName the package goes to the current directory, named from the
        // lower-cased product name with spaces turned into hyphens: ProductName "My App" gives
        // "my-app-installer.msi".
        _output = project.Package.OutputFileName ?? 
                  Path.Join(
                      Environment.CurrentDirectory,
                      $"{project.Package.ProductName.ToLower()}-installer.msi".Replace(" ", "-")
                      );

        // Only a path at this point; the file itself is copied there when the compiler is
        // disposed.
        return new FileInfo(_output);
    }

    private void GenerateModel(InstallerProject project)
    {
        Output.Log.Trace("Materializing installer models.", breakLine: true);

        _database.PropertyTable.Load(project, _database);
        _database.ActionTextTable.Load(project, _database);
        _database.AdminExecuteSequenceTable.Load(project, _database);
        _database.AdminUISequenceTable.Load(project, _database);
        _database.AdvtExecuteSequenceTable.Load(project, _database);
        _database.AppSearchTable.Load(project, _database);
        _database.BinaryTable.Load(project, _database);
        _database.ComponentTable.Load(project, _database);
        _database.DialogTable.Load(project, _database);
        _database.ControlTable.Load(project, _database);
        _database.ControlConditionTable.Load(project, _database);
        _database.ControlEventTable.Load(project, _database);
        _database.CheckBoxTable.Load(project, _database);
        _database.CustomActionTable.Load(project, _database);
        _database.CreateFolderTable.Load(project, _database);
        _database.FileTable.Load(project, _database);
        _database.DirectoryTable.Load(project, _database);
        _database.ErrorTable.Load(project, _database);
        _database.EventMappingTable.Load(project, _database);
        _database.InstallExecuteSequenceTable.Load(project, _database);
        _database.InstallUISequenceTable.Load(project, _database);
        _database.SignatureTable.Load(project, _database);
        _database.LaunchConditionTable.Load(project, _database);
        _database.MediaTable.Load(project, _database);
        _database.RadioButtonTable.Load(project, _database);
        _database.RegLocatorTable.Load(project, _database);
        _database.RegistryTable.Load(project, _database);
        _database.RemoveFileTable.Load(project, _database);
        _database.RemoveIniFileTable.Load(project, _database);
        _database.FeatureTable.Load(project, _database);
        _database.IconTable.Load(project, _database);
        _database.ShortcutTable.Load(project, _database);
        _database.IniFileTable.Load(project, _database);
        _database.IniLocatorTable.Load(project, _database);
        _database.ExtensionTable.Load(project, _database);
        _database.EnvironmentTable.Load(project, _database);
        _database.ProgIdTable.Load(project, _database);
        _database.ServiceControlTable.Load(project, _database);
        _database.ServiceInstallTable.Load(project, _database);
        _database.TextStyleTable.Load(project, _database);
        _database.UITextTable.Load(project, _database);
        _database.UpgradeTable.Load(project, _database);
        _database.VerbTable.Load(project, _database);
        _database.ValidationTable.Load(project, _database);
        _database.SummaryInformationTable.Load(project, _database);

        // File sequences are assigned only after every table has been loaded, and the call
        // receives the whole database.
        _database.FileTable.SetSequences(_database);
    }

    private void ExportModelToFiles(InstallerProject project)
    {
        Output.Log.Trace("Exporting models to files.", breakLine: true);

        var dataPath = Path.Join(BuildRootPath, "data");
        // Creating the icons folder also creates data itself, which is where each table's Export
        // writes.
        Directory.CreateDirectory(Path.Join(dataPath, "icons"));

        _database.ActionTextTable.Export(dataPath);
        _database.AdminExecuteSequenceTable.Export(dataPath);
        _database.AdminUISequenceTable.Export(dataPath);
        _database.AdvtExecuteSequenceTable.Export(dataPath);
        _database.AppSearchTable.Export(dataPath);
        _database.BinaryTable.Export(dataPath);
        _database.CheckBoxTable.Export(dataPath);
        _database.ComponentTable.Export(dataPath);
        _database.ControlTable.Export(dataPath);
        _database.ControlConditionTable.Export(dataPath);
        _database.ControlEventTable.Export(dataPath);
        _database.CustomActionTable.Export(dataPath);
        _database.CreateFolderTable.Export(dataPath);
        _database.DialogTable.Export(dataPath);
        _database.DirectoryTable.Export(dataPath);
        _database.ErrorTable.Export(dataPath);
        _database.EventMappingTable.Export(dataPath);
        _database.EnvironmentTable.Export(dataPath);
        _database.ExtensionTable.Export(dataPath);
        _database.FeatureTable.Export(dataPath);
        _database.FeatureComponentsTable.Export(dataPath);
        _database.FileTable.Export(dataPath);
        _database.IconTable.Export(dataPath);
        _database.IniFileTable.Export(dataPath);
        _database.IniLocatorTable.Export(dataPath);
        _database.InstallExecuteSequenceTable.Export(dataPath);
        // When the project has no dialogs, the InstallUISequence table is exported with skip set
        // to true.
        _database.InstallUISequenceTable.Export(dataPath, skip: project.Dialogs.Count == 0);
        _database.LaunchConditionTable.Export(dataPath);
        _database.ListBoxTable.Export(dataPath);
        _database.MediaTable.Export(dataPath);
        _database.ProgIdTable.Export(dataPath);
        _database.PropertyTable.Export(dataPath);
        _database.RadioButtonTable.Export(dataPath);
        _database.RegLocatorTable.Export(dataPath);
        _database.RegistryTable.Export(dataPath);
        _database.RemoveFileTable.Export(dataPath);
        _database.RemoveIniFileTable.Export(dataPath);
        _database.ServiceControlTable.Export(dataPath);
        _database.ServiceInstallTable.Export(dataPath);
        _database.SignatureTable.Export(dataPath);
        _database.ShortcutTable.Export(dataPath);
        _database.TextStyleTable.Export(dataPath);
        _database.UITextTable.Export(dataPath);
        _database.UpgradeTable.Export(dataPath);
        _database.VerbTable.Export(dataPath);
        _database.ValidationTable.Export(dataPath);
        _database.SummaryInformationTable.Export(dataPath);

        // Preview mode packs no application files, and the matching check in ImportFilesIntoMsi
        // skips the cab import, so the two checks must stay in step.
        if (!Program.PreviewMode)
        {
            Output.Log.Trace("\nExporting application files.", breakLine: true);
            _database.FileTable.ExportCabFiles(Path.Join(BuildRootPath, "cab"), _database);
        }
    }

    private void ImportFilesIntoMsi(InstallerProject project)
    {
        Output.Log.Trace("Importing intermediate files into MSI.", breakLine: true);

        // Collects every file under data, including the icons subfolder; each one is imported
        // separately in enumeration order.
        var files = Directory.GetFiles(Path.Join(BuildRootPath, "data"), "*", SearchOption.AllDirectories);

        string[] types = [".idt", ".ibd"];

        foreach (string file in files)
        {
            Output.Log.Trace($"Importing file: {file}", breakLine: true);

            var fileInfo = new FileInfo(file);

            // A file passes if it ends in .idt or .ibd, or if it sits in a folder named icons
            // whatever its extension. For example, data/icons/app.ico passes, while
            // data/readme.txt is logged and skipped. The extension test is case-sensitive.
            if (!fileInfo.Exists || (!types.Contains(fileInfo.Extension) && fileInfo.Directory!.Name != "icons"))
            {
                Output.Log.Warning($"File {file} does not exist or is not a valid .idt|.ibd file, skipping import.");
                continue;
            }

            // The Parent of this DirectoryInfo is the folder holding the file, so each import gets
            // that folder plus the bare file name.
            var directoryInfo = new DirectoryInfo(file);

            if (fileInfo.Extension == ".idt")
            {
                // Each import is committed at once, so every later file is imported into a
                // database that already holds the earlier ones.
                _database.ImportIdt(directoryInfo.Parent!.FullName, Path.GetFileName(file));
                _database.Commit();
            }
            else if (fileInfo.Extension == ".ibd")
            {
                _database.ImportFile(directoryInfo.Parent!.FullName, Path.GetFileName(file));
                _database.Commit();
            }
            else if (fileInfo.Directory!.Name == "icons")
            {
                // Icon files go through ImportFile like .ibd files, but with the extra argument
                // set to true.
                _database.ImportFile(directoryInfo.Parent!.FullName, Path.GetFileName(file), true);
                _database.Commit();
            }
            else
            {
                Output.Log.Warning($"Unknown file type ignored: {file}");
            }
        }

        if (!Program.PreviewMode)
        {
            Output.Log.Trace("Importing .cab file into MSI.", breakLine: true);

            // Media1.cab is the fixed file name read from the cab folder.
            _database.ImportCab(Path.Join(BuildRootPath, "cab"), "Media1.cab");
            _database.Commit();
        }
    }

    private void PreviewDialog(InstallerProject project, string? dialog)
    {
        // Outside preview mode nothing is shown; dialog may be null and is passed on unchanged.
        if (!Program.PreviewMode) return;

        _database.Preview(dialog);
    }

    public void Dispose()
    {
        // The database is disposed before its working file is copied and deleted.
        _database.Dispose();

        if (Directory.Exists(BuildRootPath))
        {
            Output.Log.Trace($"Cleaning up temporary files generated at: {BuildRootPath}", breakLine: true);

            // The finished package is taken from this file in the current working directory, not
            // from BuildRootPath, so it is deleted separately from the build folder.
            var tempFile = Path.Join(Environment.CurrentDirectory, "MSIDBOPEN_TRANSACT");

            if (!string.IsNullOrEmpty(_output))
            {
                File.Copy(tempFile, _output, overwrite: true);
                var output = new FileInfo(_output);
                // Bytes are divided by 1,048,576, so 3,145,728 bytes prints as 3.00MB.
                var mb = output.Length / (1024.00 * 1024.00);
                Output.Log.Success($"\nInstaller built successfully: {output.FullName}");
                Output.Log.Success($"File size: {mb:F2}MB ({output.Length} bytes)");
            }
            
            // With a debugger attached the build folder is kept; the working file in the current
            // directory is deleted either way.
            if(!System.Diagnostics.Debugger.IsAttached)
                Directory.Delete(BuildRootPath, recursive: true);
            File.Delete(tempFile);
        }
    }
}
