/*
 * Supplies the Windows Installer Error table, which maps error numbers to the message templates
 * the installer uses when it shows or logs a message. The class gives BaseTable the table name,
 * two parallel column name and type arrays, and the primary key. Load then appends one fixed list
 * of rows to the shared Rows collection. Each template mixes literal text with bracketed field
 * references such as [2] and property references such as [ProductName]. The installer fills these
 * from the message record and the session when it builds the text.
 */
using PelbeTor.Cli.Model;


namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <summary>
/// A table whose content does not depend on the project. The only rows it holds are the ones Load
/// appends; no other member here adds or edits them.
/// </summary>
internal class ErrorTable : BaseTable<ErrorRow>
{
    /// <summary>
    /// The name under which the table is written to the database. Windows Installer looks up
    /// message templates in a table named Error, so renaming it would leave the installer without
    /// these texts. The column also happens to be called Error, but that is a separate name.
    /// </summary>
    internal override string TableName => "Error";

    /// <summary>
    /// Parallel to ColumnTypes. Index 0 is the numeric Error column and index 1 is the Message
    /// text, matching the two properties set on each ErrorRow in Load. If a column is added,
    /// removed or reordered here, the same change must be made in ColumnTypes.
    /// </summary>
    internal override string[] ColumnNames => ["Error", "Message"];

    /// <summary>
    /// These are Windows Installer column type codes. "i2" is a 2-byte integer, and the lowercase
    /// letter marks it as not nullable. "L0" is a localizable string, where the uppercase letter
    /// allows null and 0 means no length limit. The largest number loaded, 2885, fits easily in the
    /// 16-bit range that ends at 32767. A number above 32767 would not fit this column.
    /// </summary>
    internal override string[] ColumnTypes => ["i2", "L0"];

    /// <summary>
    /// Because Error is the key, each error number may appear only once. The list in Load holds
    /// every number once, in ascending order, so a new row needs a number that is not already
    /// present.
    /// </summary>
    internal override string TablePrimaryKey => "Error";

    /// <summary>
    /// The project and database arguments are not read, so every build gets the same rows. The text
    /// is fixed English; nothing here pulls strings from the project or any other source.
    /// </summary>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // AddRange appends to whatever Rows already holds. Calling Load a second time on the same
        // instance would therefore repeat every number, which the Error primary key does not
        // allow. Numbers 0 to 23, 32 and 33 hold short prefixes and log lines, such as the text
        // for starting and ending logging or an action. Numbers from 1101 upward are full messages
        // grouped by area: files, registry, disk space, reboot, services, assemblies and dialogs.
        // The numbering is not contiguous; 24 to 31 and many values in the thousands have no row.
        // As a worked example, row 1601 fills the volume from field [2], the required KB from [3]
        // and the available KB from [4]. Row 1603 puts its process details inside single braces, a
        // conditional section of the template.
        Rows.AddRange(
        [
            new ErrorRow { Error = 0, Message = "{{Fatal error: }}" },
            new ErrorRow { Error = 1, Message = "{{Error [1]. }}" },
            new ErrorRow { Error = 2, Message = "Warning [1]." },
            new ErrorRow { Error = 3, Message = "" },
            new ErrorRow { Error = 4, Message = "Info [1]." },
            new ErrorRow { Error = 5, Message = "The installer has encountered an unexpected error installing this package. This may indicate a problem with this package. The error code is [1]. {{The arguments are: [2], [3], [4]}}" },
            new ErrorRow { Error = 6, Message = "" },
            new ErrorRow { Error = 7, Message = "{{Disk full: }}" },
            new ErrorRow { Error = 8, Message = "Action [Time]: [1]. [2]" },
            new ErrorRow { Error = 9, Message = "[ProductName]" },
            new ErrorRow { Error = 10, Message = "{[2]}{, [3]}{, [4]}" },
            new ErrorRow { Error = 11, Message = "Message type: [1], Argument: [2]" },
            new ErrorRow { Error = 12, Message = "=== Logging started: [Date]  [Time] ===" },
            new ErrorRow { Error = 13, Message = "=== Logging stopped: [Date]  [Time] ===" },
            new ErrorRow { Error = 14, Message = "Action start [Time]: [1]." },
            new ErrorRow { Error = 15, Message = "Action ended [Time]: [1]. Return value [2]." },
            new ErrorRow { Error = 16, Message = "Time remaining: {[1] minutes }{[2] seconds}" },
            new ErrorRow { Error = 17, Message = "Out of memory. Shut down other applications before retrying." },
            new ErrorRow { Error = 18, Message = "Installer is no longer responding." },
            new ErrorRow { Error = 19, Message = "Installer stopped prematurely." },
            new ErrorRow { Error = 20, Message = "Please wait while Windows configures [ProductName]" },
            new ErrorRow { Error = 21, Message = "Gathering required information..." },
            new ErrorRow { Error = 22, Message = "Removing older versions of this application..." },
            new ErrorRow { Error = 23, Message = "Preparing to remove older versions of this application..." },
            new ErrorRow { Error = 32, Message = "{[ProductName] }Setup completed successfully." },
            new ErrorRow { Error = 33, Message = "{[ProductName] }Setup failed." },
            new ErrorRow { Error = 1101, Message = "Error reading from file: [2].{{ System error [3].}} Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1301, Message = "Cannot create the file '[2]'. A directory with this name already exists. Cancel the install and try installing to a different location." },
            new ErrorRow { Error = 1302, Message = "Please insert the disk: [2]" },
            new ErrorRow { Error = 1303, Message = "The installer has insufficient privileges to access this directory: [2]. The installation cannot continue. Log on as administrator or contact your system administrator." },
            new ErrorRow { Error = 1304, Message = "Error writing to file: [2]. Verify that you have access to that directory." },
            new ErrorRow { Error = 1305, Message = "Error reading from file [2].{{ System error [3].}} Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1306, Message = "Another application has exclusive access to the file '[2]'. Please shut down all other applications, then click Retry." },
            new ErrorRow { Error = 1307, Message = "There is not enough disk space to install this file: [2]. Free some disk space and click Retry, or click Cancel to exit." },
            new ErrorRow { Error = 1308, Message = "Source file not found: [2]. Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1309, Message = "Error reading from file: [3].{{ System error [2].}} Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1310, Message = "Error writing to file: [3].{{ System error [2].}} Verify that you have access to that directory." },
            new ErrorRow { Error = 1311, Message = "Source file not found{{(cabinet)}}: [2]. Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1312, Message = "Cannot create the directory '[2]'. A file with this name already exists. Please rename or remove the file and click Retry, or click Cancel to exit." },
            new ErrorRow { Error = 1313, Message = "The volume [2] is currently unavailable. Please select another." },
            new ErrorRow { Error = 1314, Message = "The specified path '[2]' is unavailable." },
            new ErrorRow { Error = 1315, Message = "Unable to write to the specified folder: [2]." },
            new ErrorRow { Error = 1316, Message = "A network error occurred while attempting to read from the file: [2]" },
            new ErrorRow { Error = 1317, Message = "An error occurred while attempting to create the directory: [2]" },
            new ErrorRow { Error = 1318, Message = "A network error occurred while attempting to create the directory: [2]" },
            new ErrorRow { Error = 1319, Message = "A network error occurred while attempting to open the source file cabinet: [2]" },
            new ErrorRow { Error = 1320, Message = "The specified path is too long: [2]" },
            new ErrorRow { Error = 1321, Message = "The Installer has insufficient privileges to modify this file: [2]." },
            new ErrorRow { Error = 1322, Message = "A portion of the folder path '[2]' is invalid. It is either empty or exceeds the length allowed by the system." },
            new ErrorRow { Error = 1323, Message = "The folder path '[2]' contains words that are not valid in folder paths." },
            new ErrorRow { Error = 1324, Message = "The folder path '[2]' contains an invalid character." },
            new ErrorRow { Error = 1325, Message = "'[2]' is not a valid short file name." },
            new ErrorRow { Error = 1326, Message = "Error getting file security: [3] GetLastError: [2]" },
            new ErrorRow { Error = 1327, Message = "Invalid Drive: [2]" },
            new ErrorRow { Error = 1328, Message = "Error applying patch to file [2]. It has probably been updated by other means, and can no longer be modified by this patch. For more information contact your patch vendor.{{ System Error: [3]}}" },
            new ErrorRow { Error = 1329, Message = "A file that is required cannot be installed because the cabinet file [2] is not digitally signed. This may indicate that the cabinet file is corrupt." },
            new ErrorRow { Error = 1330, Message = "A file that is required cannot be installed because the cabinet file [2] has an invalid digital signature. This may indicate that the cabinet file is corrupt.{{ Error [3] was returned by WinVerifyTrust.}}" },
            new ErrorRow { Error = 1331, Message = "Failed to correctly copy [2] file: CRC error." },
            new ErrorRow { Error = 1332, Message = "Failed to correctly move [2] file: CRC error." },
            new ErrorRow { Error = 1333, Message = "Failed to correctly patch [2] file: CRC error." },
            new ErrorRow { Error = 1334, Message = "The file '[2]' cannot be installed because the file cannot be found in cabinet file '[3]'. This could indicate a network error, an error reading from the CD-ROM, or a problem with this package." },
            new ErrorRow { Error = 1335, Message = "The cabinet file '[2]' required for this installation is corrupt and cannot be used. This could indicate a network error, an error reading from the CD-ROM, or a problem with this package." },
            new ErrorRow { Error = 1336, Message = "There was an error creating a temporary file that is needed to complete this installation.{{ Folder: [3]. System error code: [2]}}" },
            new ErrorRow { Error = 1401, Message = "Could not create key: [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1402, Message = "Could not open key: [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1403, Message = "Could not delete value [2] from key [3].{{ System error [4].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1404, Message = "Could not delete key [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1405, Message = "Could not read value [2] from key [3].{{ System error [4].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1406, Message = "Could not write value [2] to key [3].{{ System error [4].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1407, Message = "Could not get value names for key [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1408, Message = "Could not get sub key names for key [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1409, Message = "Could not read security information for key [2].{{ System error [3].}} Verify that you have sufficient access to that key, or contact your support personnel." },
            new ErrorRow { Error = 1410, Message = "Could not increase the available registry space. [2] KB of free registry space is required for the installation of this application." },
            new ErrorRow { Error = 1500, Message = "Another installation is in progress. You must complete that installation before continuing this one." },
            new ErrorRow { Error = 1501, Message = "Error accessing secured data. Please make sure the Windows Installer is configured properly and try the install again." },
            new ErrorRow { Error = 1502, Message = "User '[2]' has previously initiated an install for product '[3]'. That user will need to run that install again before they can use that product. Your current install will now continue." },
            new ErrorRow { Error = 1503, Message = "User '[2]' has previously initiated an install for product '[3]'. That user will need to run that install again before they can use that product." },
            new ErrorRow { Error = 1601, Message = "Out of disk space -- Volume: '[2]'; required space: [3] KB; available space: [4] KB. Free some disk space and retry." },
            new ErrorRow { Error = 1602, Message = "Are you sure you want to cancel?" },
            new ErrorRow { Error = 1603, Message = "The file [2][3] is being held in use{ by the following process: Name: [4], Id: [5], Window Title: '[6]'}. Close that application and retry." },
            new ErrorRow { Error = 1604, Message = "The product '[2]' is already installed, preventing the installation of this product. The two products are incompatible." },
            new ErrorRow { Error = 1605, Message = "There is not enough disk space on the volume '[2]' to continue the install with recovery enabled. [3] KB are required, but only [4] KB are available. Click Ignore to continue the install without saving recovery information, click Retry to check for available space again, or click Cancel to quit the installation." },
            new ErrorRow { Error = 1606, Message = "Could not access network location [2]." },
            new ErrorRow { Error = 1607, Message = "The following applications should be closed before continuing the install:" },
            new ErrorRow { Error = 1608, Message = "Could not find any previously installed compliant products on the machine for installing this product." },
            new ErrorRow { Error = 1609, Message = "An error occurred while applying security settings. [2] is not a valid user or group. This could be a problem with the package, or a problem connecting to a domain controller on the network. Check your network connection and click Retry, or Cancel to end the install. {{Unable to locate the user's SID, system error [3]}}" },
            new ErrorRow { Error = 1701, Message = "The key [2] is not valid. Verify that you entered the correct key." },
            new ErrorRow { Error = 1702, Message = "The installer must restart your system before configuration of [2] can continue. Click Yes to restart now or No if you plan to manually restart later." },
            new ErrorRow { Error = 1703, Message = "You must restart your system for the configuration changes made to [2] to take effect. Click Yes to restart now or No if you plan to manually restart later." },
            new ErrorRow { Error = 1704, Message = "An installation for [2] is currently suspended. You must undo the changes made by that installation to continue. Do you want to undo those changes?" },
            new ErrorRow { Error = 1705, Message = "A previous installation for this product is in progress. You must undo the changes made by that installation to continue. Do you want to undo those changes?" },
            new ErrorRow { Error = 1706, Message = "An installation package for the product [2] cannot be found. Try the installation again using a valid copy of the installation package '[3]'." },
            new ErrorRow { Error = 1707, Message = "Installation completed successfully." },
            new ErrorRow { Error = 1708, Message = "Installation failed." },
            new ErrorRow { Error = 1709, Message = "Product: [2] -- [3]" },
            new ErrorRow { Error = 1710, Message = "You may either restore your computer to its previous state or continue the install later. Would you like to restore?" },
            new ErrorRow { Error = 1711, Message = "An error occurred while writing installation information to disk. Check to make sure enough disk space is available, and click Retry, or Cancel to end the install." },
            new ErrorRow { Error = 1712, Message = "One or more of the files required to restore your computer to its previous state could not be found. Restoration will not be possible." },
            new ErrorRow { Error = 1713, Message = "[2] cannot install one of its required products. Contact your technical support group.{{ System Error: [3].}}" },
            new ErrorRow { Error = 1714, Message = "The older version of [2] cannot be removed. Contact your technical support group.{{ System Error [3].}}" },
            new ErrorRow { Error = 1715, Message = "Installed [2]" },
            new ErrorRow { Error = 1716, Message = "Configured [2]" },
            new ErrorRow { Error = 1717, Message = "Removed [2]" },
            new ErrorRow { Error = 1718, Message = "File [2] was rejected by digital signature policy." },
            new ErrorRow { Error = 1719, Message = "The Windows Installer Service could not be accessed. This can occur if you are running Windows in safe mode, or if the Windows Installer is not correctly installed. Contact your support personnel for assistance." },
            new ErrorRow { Error = 1720, Message = "There is a problem with this Windows Installer package. A script required for this install to complete could not be run. Contact your support personnel or package vendor.{{ Custom action [2] script error [3], [4]: [5] Line [6], Column [7], [8]}}" },
            new ErrorRow { Error = 1721, Message = "There is a problem with this Windows Installer package. A program required for this install to complete could not be run. Contact your support personnel or package vendor.{{ Action: [2], location: [3], command: [4]}}" },
            new ErrorRow { Error = 1722, Message = "There is a problem with this Windows Installer package. A program run as part of the setup did not finish as expected. Contact your support personnel or package vendor.{{ Action [2], location: [3], command: [4]}}" },
            new ErrorRow { Error = 1723, Message = "There is a problem with this Windows Installer package. A DLL required for this install to complete could not be run. Contact your support personnel or package vendor.{{ Action [2], entry: [3], library: [4]}}" },
            new ErrorRow { Error = 1724, Message = "Removal completed successfully." },
            new ErrorRow { Error = 1725, Message = "Removal failed." },
            new ErrorRow { Error = 1726, Message = "Advertisement completed successfully." },
            new ErrorRow { Error = 1727, Message = "Advertisement failed." },
            new ErrorRow { Error = 1728, Message = "Configuration completed successfully." },
            new ErrorRow { Error = 1729, Message = "Configuration failed." },
            new ErrorRow { Error = 1730, Message = "You must be an Administrator to remove this application. To remove this application, you can log on as an Administrator, or contact your technical support group for assistance." },
            new ErrorRow { Error = 1731, Message = "The source installation package for the product [2] is out of sync with the client package. Try the installation again using a valid copy of the installation package '[3]'." },
            new ErrorRow { Error = 1732, Message = "In order to complete the installation of [2], you must restart the computer. Other users are currently logged on to this computer, and restarting may cause them to lose their work. Do you want to restart now?" },
            new ErrorRow { Error = 1801, Message = "The path [2] is not valid. Please specify a valid path." },
            new ErrorRow { Error = 1802, Message = "Out of memory. Shut down other applications before retrying." },
            new ErrorRow { Error = 1803, Message = "There is no disk in drive [2]. Please insert one and click Retry, or click Cancel to go back to the previously selected volume." },
            new ErrorRow { Error = 1804, Message = "There is no disk in drive [2]. Please insert one and click Retry, or click Cancel to return to the browse dialog and select a different volume." },
            new ErrorRow { Error = 1805, Message = "The folder [2] does not exist. Please enter a path to an existing folder." },
            new ErrorRow { Error = 1806, Message = "You have insufficient privileges to read this folder." },
            new ErrorRow { Error = 1807, Message = "A valid destination folder for the install could not be determined." },
            new ErrorRow { Error = 1901, Message = "Error attempting to read from the source install database: [2]." },
            new ErrorRow { Error = 1902, Message = "Scheduling reboot operation: Renaming file [2] to [3]. Must reboot to complete operation." },
            new ErrorRow { Error = 1903, Message = "Scheduling reboot operation: Deleting file [2]. Must reboot to complete operation." },
            new ErrorRow { Error = 1904, Message = "Module [2] failed to register. HRESULT [3]. Contact your support personnel." },
            new ErrorRow { Error = 1905, Message = "Module [2] failed to unregister. HRESULT [3]. Contact your support personnel." },
            new ErrorRow { Error = 1906, Message = "Failed to cache package [2]. Error: [3]. Contact your support personnel." },
            new ErrorRow { Error = 1907, Message = "Could not register font [2]. Verify that you have sufficient permissions to install fonts, and that the system supports this font." },
            new ErrorRow { Error = 1908, Message = "Could not unregister font [2]. Verify that you that you have sufficient permissions to remove fonts." },
            new ErrorRow { Error = 1909, Message = "Could not create Shortcut [2]. Verify that the destination folder exists and that you can access it." },
            new ErrorRow { Error = 1910, Message = "Could not remove Shortcut [2]. Verify that the shortcut file exists and that you can access it." },
            new ErrorRow { Error = 1911, Message = "Could not register type library for file [2]. Contact your support personnel." },
            new ErrorRow { Error = 1912, Message = "Could not unregister type library for file [2]. Contact your support personnel." },
            new ErrorRow { Error = 1913, Message = "Could not update the ini file [2][3]. Verify that the file exists and that you can access it." },
            new ErrorRow { Error = 1914, Message = "Could not schedule file [2] to replace file [3] on reboot. Verify that you have write permissions to file [3]." },
            new ErrorRow { Error = 1915, Message = "Error removing ODBC driver manager, ODBC error [2]: [3]. Contact your support personnel." },
            new ErrorRow { Error = 1916, Message = "Error installing ODBC driver manager, ODBC error [2]: [3]. Contact your support personnel." },
            new ErrorRow { Error = 1917, Message = "Error removing ODBC driver: [4], ODBC error [2]: [3]. Verify that you have sufficient privileges to remove ODBC drivers." },
            new ErrorRow { Error = 1918, Message = "Error installing ODBC driver: [4], ODBC error [2]: [3]. Verify that the file [4] exists and that you can access it." },
            new ErrorRow { Error = 1919, Message = "Error configuring ODBC data source: [4], ODBC error [2]: [3]. Verify that the file [4] exists and that you can access it." },
            new ErrorRow { Error = 1920, Message = "Service '[2]' ([3]) failed to start. Verify that you have sufficient privileges to start system services." },
            new ErrorRow { Error = 1921, Message = "Service '[2]' ([3]) could not be stopped. Verify that you have sufficient privileges to stop system services." },
            new ErrorRow { Error = 1922, Message = "Service '[2]' ([3]) could not be deleted. Verify that you have sufficient privileges to remove system services." },
            new ErrorRow { Error = 1923, Message = "Service '[2]' ([3]) could not be installed. Verify that you have sufficient privileges to install system services." },
            new ErrorRow { Error = 1924, Message = "Could not update environment variable '[2]'. Verify that you have sufficient privileges to modify environment variables." },
            new ErrorRow { Error = 1925, Message = "You do not have sufficient privileges to complete this installation for all users of the machine. Log on as administrator and then retry this installation." },
            new ErrorRow { Error = 1926, Message = "Could not set file security for file '[3]'. Error: [2]. Verify that you have sufficient privileges to modify the security permissions for this file." },
            new ErrorRow { Error = 1927, Message = "Component Services (COM+ 1.0) are not installed on this computer. This installation requires Component Services in order to complete successfully. Component Services are available on Windows 2000." },
            new ErrorRow { Error = 1928, Message = "Error registering COM+ Application. Contact your support personnel for more information." },
            new ErrorRow { Error = 1929, Message = "Error unregistering COM+ Application. Contact your support personnel for more information." },
            new ErrorRow { Error = 1930, Message = "The description for service '[2]' ([3]) could not be changed." },
            new ErrorRow { Error = 1931, Message = "The Windows Installer service cannot update the system file [2] because the file is protected by Windows. You may need to update your operating system for this program to work correctly.{{ Package version: [3], OS Protected version: [4]}}" },
            new ErrorRow { Error = 1932, Message = "The Windows Installer service cannot update the protected Windows file [2].{{ Package version: [3], OS Protected version: [4], SFP Error: [5]}}" },
            new ErrorRow { Error = 1933, Message = "The Windows Installer service cannot update one or more protected Windows files.{{ SFP Error: [2]. List of protected files:\\r\\n[3]}}" },
            new ErrorRow { Error = 1934, Message = "User installations are disabled via policy on the machine." },
            new ErrorRow { Error = 1935, Message = "An error occurred during the installation of assembly '[6]'. Please refer to Help and Support for more information. HRESULT: [3].{{ assembly interface: [4], function: [5], component: [2]}}" },
            new ErrorRow { Error = 1936, Message = "An error occurred during the installation of assembly '[6]'. The assembly is not strongly named or is not signed with the minimal key length. HRESULT: [3].{{ assembly interface: [4], function: [5], component: [2]}}" },
            new ErrorRow { Error = 1937, Message = "An error occurred during the installation of assembly '[6]'. The signature or catalog could not be verified or is not valid. HRESULT: [3].{{ assembly interface: [4], function: [5], component: [2]}}" },
            new ErrorRow { Error = 1938, Message = "An error occurred during the installation of assembly '[6]'. One or more modules of the assembly could not be found. HRESULT: [3].{{ assembly interface: [4], function: [5], component: [2]}}" },
            new ErrorRow { Error = 2216, Message = "Error [1]: File [2] in table [3] at line [4]. Check constraint violations."},
            new ErrorRow { Error = 2809, Message = "On the dialog [2] the next control pointers do not form a cycle. There is a pointer from [3] to [4], but there is no further pointer." },
            new ErrorRow { Error = 2810, Message = "On the dialog [2] the next control pointers do not form a cycle. There is a pointer from both [3] and [5] to [4]." },
            new ErrorRow { Error = 2812, Message = "The event [2] is not recognized." },
            new ErrorRow { Error = 2813, Message = "The EndDialog event was called with the argument [2], but the dialog has a parent." },
            new ErrorRow { Error = 2878, Message = "On the dialog [2] the control [3] has a possible value: [4]. This is an invalid or duplicate value." },
            new ErrorRow { Error = 2879, Message = "he control [3] on dialog [2] cannot parse the mask string: [4]." },
            new ErrorRow { Error = 2883, Message = "CreateNewDialog failed for the dialog [2]." },
            new ErrorRow { Error = 2885, Message = "Failed to create the control [3] on the dialog [2]." }
        ]);
    }
}
