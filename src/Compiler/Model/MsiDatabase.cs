/*
 * Holds one model object per installer table and wraps the msi.dll calls that write into a
 * database opened for transacted changes. The constructor opens the handle, ImportIdt loads
 * exported table files, and ImportFile and ImportCab insert file contents as streams through the
 * private Execute. Commit then writes the pending changes, and Preview can show a dialog read from
 * the open database. Every native result passes through Check, which turns any nonzero code into
 * an exception. Dispose closes the preview handle before the database handle and zeroes both, so a
 * second Dispose closes nothing.
 */
using PelbeTor.Cli.Compiler.Model.Tables;
using PelbeTor.Cli.Compiler.Model.Tables.System;
using PelbeTor.Cli.Compiler.Model.Tables.Ui;
using PelbeTor.Cli.Exceptions;

namespace PelbeTor.Cli.Compiler.Model;

/// <summary>
/// The installer database being built: one instance of every table model, and the msi.dll calls
/// that import the exported files into the database opened on the MSIDBOPEN_TRANSACT file.
/// </summary>
internal class MsiDatabase : IDisposable
{
    /// <summary>
    /// Database handle from MsiOpenDatabase, used by every other call; zero after Dispose.
    /// </summary>
    private IntPtr _handle;
    /// <summary>
    /// Set only by Preview and otherwise left zero, so Dispose skips it.
    /// </summary>
    private IntPtr _previewHandle;

    /// <summary>
    /// Binary and Icon export no .idt, so their tables are created here on the first import.
    /// </summary>
    private readonly HashSet<string> _createdTables = [];

    /// <summary>
    /// Each table model is created with the database and cannot be replaced, since these properties
    /// have getters only.
    /// </summary>
    public PropertyTable PropertyTable { get; } = new();
    public ActionTextTable ActionTextTable { get; } = new();
    public AdminExecuteSequenceTable AdminExecuteSequenceTable { get; } = new();
    public AdminUISequenceTable AdminUISequenceTable { get; } = new();
    public AdvtExecuteSequenceTable AdvtExecuteSequenceTable { get; } = new();
    public AppSearchTable AppSearchTable { get; } = new();
    public BinaryTable BinaryTable { get; } = new();
    public CheckBoxTable CheckBoxTable { get; } = new();
    public ComponentTable ComponentTable { get; } = new();
    public ControlTable ControlTable { get; } = new();
    public ControlConditionTable ControlConditionTable { get; } = new();
    public ControlEventTable ControlEventTable { get; } = new();
    public CreateFolderTable CreateFolderTable { get; } = new();
    public CustomActionTable CustomActionTable { get; } = new();
    public DialogTable DialogTable { get; } = new();
    public DirectoryTable DirectoryTable { get; } = new();
    public EnvironmentTable EnvironmentTable { get; } = new();
    public ErrorTable ErrorTable { get; } = new();
    public EventMappingTable EventMappingTable { get; } = new();
    public ExtensionTable ExtensionTable { get; } = new();
    public FeatureTable FeatureTable { get; } = new();
    public FeatureComponentsTable FeatureComponentsTable { get; } = new();
    public FileTable FileTable { get; } = new();
    public IconTable IconTable { get; } = new();
    public IniFileTable IniFileTable { get; } = new();
    public IniLocatorTable IniLocatorTable { get; } = new();
    public InstallExecuteSequenceTable InstallExecuteSequenceTable { get; } = new();
    public InstallUISequenceTable InstallUISequenceTable { get; } = new();
    public LaunchConditionTable LaunchConditionTable { get; } = new();
    public ListBoxTable ListBoxTable { get; } = new();
    public MediaTable MediaTable { get; } = new();
    public ProgIdTable ProgIdTable { get; } = new();
    public RadioButtonTable RadioButtonTable { get; } = new();
    public RegLocatorTable RegLocatorTable { get; } = new();
    public RegistryTable RegistryTable { get; } = new();
    public RemoveFileTable RemoveFileTable { get; } = new();
    public RemoveIniFileTable RemoveIniFileTable { get; } = new();
    public ServiceControlTable ServiceControlTable { get; } = new();
    public ServiceInstallTable ServiceInstallTable { get; } = new();
    public ShortcutTable ShortcutTable { get; } = new();
    public SignatureTable SignatureTable { get; } = new();
    public TextStyleTable TextStyleTable { get; } = new();
    public UITextTable UITextTable { get; } = new();
    public UpgradeTable UpgradeTable { get; } = new();
    public VerbTable VerbTable { get; } = new();
    public ValidationTable ValidationTable { get; } = new();
    public SummaryInformationTable SummaryInformationTable { get; } = new();

    public MsiDatabase(string path)
    {
        // In MSIDBOPEN_TRANSACT mode changes stay pending until Commit; a failed open throws from
        // the constructor.
        Check(nameof(WindowsNativeMethods.MsiOpenDatabase),
            WindowsNativeMethods.MsiOpenDatabase(path, WindowsNativeMethods.MSIDBOPEN_TRANSACT, out _handle));
    }

    public void ImportIdt(string folder, string file)
    {
        // The file is read from folder, and the error text names it so a failing table can be
        // identified.
        Check($"{nameof(WindowsNativeMethods.MsiDatabaseImport)} '{file}'",
            WindowsNativeMethods.MsiDatabaseImport(_handle, folder, file));
    }

    /// <summary>
    /// Stores a .ibd file in the Binary table under its name without extension or, with icon, a
    /// file from icons/ in the Icon table under its file name.
    /// </summary>
    public void ImportFile(string folder, string file, bool icon = false)
    {
        string table = icon ? IconTable.TableName : BinaryTable.TableName;
        // For example, Binary gets "Setup.ibd" as "Setup", while an icon "app.ico" keeps the name
        // "app.ico".
        string name = icon ? file : Path.GetFileNameWithoutExtension(file);

        // HashSet.Add is true only the first time a name is added, so CREATE TABLE runs at most
        // once per table for this instance.
        if (_createdTables.Add(table))
        {
            Execute($"CREATE TABLE `{table}` (`Name` CHAR(72) NOT NULL, `Data` OBJECT NOT NULL PRIMARY KEY `Name`)");
        }

        // The name and path fill record fields 1 and 2 for the two ? markers. A repeated Name
        // conflicts with the primary key, and the resulting failure surfaces through Check.
        Execute($"INSERT INTO `{table}` (`Name`, `Data`) VALUES (?, ?)", name, Path.Join(folder, file));
    }

    /// <summary>
    /// Stores the cabinet as a stream named as the Media table's Cabinet column refers to it.
    /// </summary>
    public void ImportCab(string folder, string cabName)
    {
        // The cabinet name is used both as the stream name and as the file name inside folder.
        Execute("INSERT INTO `_Streams` (`Name`, `Data`) VALUES (?, ?)", cabName, Path.Join(folder, cabName));
    }

    public void Commit()
    {
        // Without this call, the transacted changes are not written before the handle is closed.
        Check(nameof(WindowsNativeMethods.MsiDatabaseCommit), WindowsNativeMethods.MsiDatabaseCommit(_handle));
    }

    /// <summary>
    /// Shows the dialog; it stays shown until this database is disposed.
    /// </summary>
    public void Preview(string? dialog)
    {
        Check(nameof(WindowsNativeMethods.MsiEnableUIPreview),
            WindowsNativeMethods.MsiEnableUIPreview(_handle, out _previewHandle));
        Check($"{nameof(WindowsNativeMethods.MsiPreviewDialog)} '{dialog}'",
            WindowsNativeMethods.MsiPreviewDialog(_previewHandle, dialog ?? string.Empty));
    }

    /// <summary>
    /// Runs a query whose values are given as a record: a name, then the path of a stream.
    /// </summary>
    private void Execute(string query, string? name = null, string? streamPath = null)
    {
        Check(nameof(WindowsNativeMethods.MsiDatabaseOpenView),
            WindowsNativeMethods.MsiDatabaseOpenView(_handle, query, out IntPtr view));
        // The record stays zero when no name is given, as for CREATE TABLE, so the view runs
        // without parameters.
        IntPtr record = IntPtr.Zero;
        try
        {
            if (name != null)
            {
                // Two fields match the two ? markers of the INSERT queries.
                record = WindowsNativeMethods.MsiCreateRecord(2);
                Check(nameof(WindowsNativeMethods.MsiRecordSetString), WindowsNativeMethods.MsiRecordSetString(record, 1, name));
                // MsiRecordSetStream reads the file at streamPath into field 2. The null-forgiving
                // operator relies on callers passing a path whenever they pass a name.
                Check(nameof(WindowsNativeMethods.MsiRecordSetStream), WindowsNativeMethods.MsiRecordSetStream(record, 2, streamPath!));
            }

            Check(nameof(WindowsNativeMethods.MsiViewExecute), WindowsNativeMethods.MsiViewExecute(view, record));
        }
        finally
        {
            // The finally block closes the record and the view even when Check throws midway, so a
            // failed insert leaves no open handles.
            if (record != IntPtr.Zero) WindowsNativeMethods.MsiCloseHandle(record);
            WindowsNativeMethods.MsiCloseHandle(view);
        }
    }

    private static void Check(string operation, uint result)
    {
        // Zero means success for these msi.dll calls; any other code is thrown together with the
        // operation name.
        if (result != 0) throw new MsiDatabaseOperationException(operation, result);
    }

    public void Dispose()
    {
        // The preview handle is closed first because it was obtained from the database handle.
        if (_previewHandle != IntPtr.Zero) WindowsNativeMethods.MsiCloseHandle(_previewHandle);
        if (_handle != IntPtr.Zero) WindowsNativeMethods.MsiCloseHandle(_handle);
        _previewHandle = IntPtr.Zero;
        _handle = IntPtr.Zero;
    }
}
