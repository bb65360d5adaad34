/*
 * P/Invoke declarations for msi.dll, the Windows Installer API. They cover opening a database,
 * importing tables, running SQL views with parameter records, committing, previewing dialogs and
 * reading the last error record. Handles travel as IntPtr, so the caller must release every handle
 * from open, open-view, create-record, enable-preview or last-error with MsiCloseHandle. The
 * functions returning uint return a Win32 error code, where 0 is success. The entries with
 * CharSet.Unicode bind to the wide-character exports; the others, MsiOpenDatabase among them, use
 * the default ANSI marshalling.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace PelbeTor.Cli.Compiler;

internal static class WindowsNativeMethods
{
    public const string MSIDBOPEN_TRANSACT = "MSIDBOPEN_TRANSACT";

    // Declare the necessary Windows API functions
    [DllImport("msi.dll")]
    public static extern uint MsiOpenDatabase(
        string szDatabasePath,
        string szPersist,
        out IntPtr phDatabase);

    [DllImport("msi.dll")]
    public static extern int MsiGetDatabaseState(IntPtr hDatabase);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint MsiDatabaseImport(
        IntPtr hDatabase,
        string szFolderPath,
        string szFileName);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint MsiDatabaseOpenView(
        IntPtr hDatabase,
        string szQuery,
        out IntPtr hView);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr MsiCreateRecord(uint cParams);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint MsiRecordSetString(
        IntPtr hRecord, uint iField,
        string szValue);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint MsiRecordSetStream(
        IntPtr hRecord, uint iField,
        string szFilePath);

    [DllImport("msi.dll")]
    public static extern uint MsiViewExecute(IntPtr hView, IntPtr hRecord);

    [DllImport("msi.dll")]
    public static extern uint MsiDatabaseCommit(IntPtr hDatabase);

    [DllImport("msi.dll")]
    public static extern uint MsiCloseHandle(IntPtr handle);

    [DllImport("msi.dll")]
    public static extern uint MsiEnableUIPreview(IntPtr hDatabase, out IntPtr phPreview);

    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint MsiPreviewDialog(IntPtr hPreview, string szDialogName);

    [DllImport("msi.dll")]
    public static extern IntPtr MsiGetLastErrorRecord();

    /// <summary>
    /// pcchResult holds the StringBuilder capacity on input and the formatted length in characters
    /// on output. A buffer that is too small returns ERROR_MORE_DATA.
    /// </summary>
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    public static extern uint
        MsiFormatRecord(IntPtr hInstall, IntPtr hRecord, [Out] StringBuilder szResult, ref int pcchResult);
}
