/*
 * Supplies the fixed ActionText table, which gives the installer a progress description and a data
 * template for each standard action. ActionTextRow holds one entry and formats it as tab-separated
 * text in the column order that ActionTextTable declares. ActionTextTable names the table and
 * gives its three columns, their type codes and the Action primary key. Load uses neither of its
 * arguments and fills Rows with the same built-in list whatever the project contains.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

/// <summary>
/// One ActionText entry. All three properties start as empty strings, so an unset column comes out
/// blank.
/// </summary>
internal class ActionTextRow
{
    /// <summary>
    /// Name of the standard action that the text belongs to, up to 72 characters as its s72 column
    /// type allows.
    /// </summary>
    public string Action { get; set; } = string.Empty;
    /// <summary>
    /// Progress text shown while the action runs. It may be empty because its column is nullable.
    /// </summary>
    public string Description { get; set; } = string.Empty;
    /// <summary>
    /// Text whose [n] markers the installer replaces with field n of the data the action reports;
    /// for example "File: [1], Size: [6]" shows fields 1 and 6. It is left empty in rows that show
    /// only the description.
    /// </summary>
    public string Template { get; set; } = string.Empty;

    public override string ToString()
    {
        // Joins the fields with tabs in column order. With Template unset, the Advertise row gives
        // "Advertise\tAdvertising application\t", so a trailing tab stands for the empty column.
        return $"{Action}\t{Description}\t{Template}";
    }
}

/// <summary>
/// Binds ActionTextRow to the ActionText table's name, columns and key, and fills the table with
/// fixed text in Load.
/// </summary>
internal class ActionTextTable : BaseTable<ActionTextRow>
{
    internal override string TableName => "ActionText";

    /// <summary>
    /// Lists the columns in the same order that ActionTextRow.ToString writes its fields.
    /// </summary>
    internal override string[] ColumnNames =>
    [
        "Action",
        "Description",
        "Template"
    ];

    /// <summary>
    /// Action is a required string of up to 72 characters. Description and Template use L0, a
    /// nullable localizable string with no length limit, so either may be left empty, as many rows
    /// here leave Template.
    /// </summary>
    internal override string[] ColumnTypes =>
    [
        "s72",
        "L0",
        "L0"
    ];

    /// <summary>
    /// Action alone forms the key, so every row added in Load needs a distinct Action name.
    /// </summary>
    internal override string TablePrimaryKey => "Action";

    /// <summary>
    /// The list does not depend on the package, so the project and database parameters are not
    /// read. Any Description or Template left unset stays an empty string.
    /// </summary>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // Rows are in ordinal order by Action name. Markers need not be consecutive: the file
        // actions use field 9 for the directory and field 6 for the size. Several actions share
        // one Description; for example, CostInitialize, FileCost and CostFinalize all read
        // "Computing space requirements". The COM+ templates contain literal double braces,
        // because these strings are not interpolated and C# keeps {{ and }} as typed.
        // GenerateScript and Rollback have a description that ends in a colon and a template of
        // just "[1]".
        Rows.AddRange([
            new ActionTextRow { Action = "Advertise", Description = "Advertising application" },
            new ActionTextRow { Action = "AllocateRegistrySpace", Description = "Allocating registry space", Template = "Free space: [1]" },
            new ActionTextRow { Action = "AppSearch", Description = "Searching for installed applications", Template = "Property: [1], Signature: [2]" },
            new ActionTextRow { Action = "BindImage", Description = "Binding executables", Template = "File: [1]" },
            new ActionTextRow { Action = "CCPSearch", Description = "Searching for qualifying products" },
            new ActionTextRow { Action = "CostFinalize", Description = "Computing space requirements" },
            new ActionTextRow { Action = "CostInitialize", Description = "Computing space requirements" },
            new ActionTextRow { Action = "CreateFolders", Description = "Creating folders", Template = "Folder: [1]" },
            new ActionTextRow { Action = "CreateShortcuts", Description = "Creating shortcuts", Template = "Shortcut: [1]" },
            new ActionTextRow { Action = "DeleteServices", Description = "Deleting services", Template = "Service: [1]" },
            new ActionTextRow { Action = "DuplicateFiles", Description = "Creating duplicate files", Template = "File: [1], Directory: [9], Size: [6]" },
            new ActionTextRow { Action = "FileCost", Description = "Computing space requirements" },
            new ActionTextRow { Action = "FindRelatedProducts", Description = "Searching for related applications", Template = "Found application: [1]" },
            new ActionTextRow { Action = "GenerateScript", Description = "Generating script operations for action:", Template = "[1]" },
            new ActionTextRow { Action = "InstallAdminPackage", Description = "Copying network install files", Template = "File: [1], Directory: [9], Size: [6]" },
            new ActionTextRow { Action = "InstallFiles", Description = "Copying new files", Template = "File: [1], Directory: [9], Size: [6]" },
            new ActionTextRow { Action = "InstallODBC", Description = "Installing ODBC components" },
            new ActionTextRow { Action = "InstallSFPCatalogFile", Description = "Installing system catalog", Template = "File: [1], Dependencies: [2]" },
            new ActionTextRow { Action = "InstallServices", Description = "Installing new services", Template = "Service: [2]" },
            new ActionTextRow { Action = "InstallValidate", Description = "Validating install" },
            new ActionTextRow { Action = "LaunchConditions", Description = "Evaluating launch conditions" },
            new ActionTextRow { Action = "MigrateFeatureStates", Description = "Migrating feature states from related applications", Template = "Application: [1]" },
            new ActionTextRow { Action = "MoveFiles", Description = "Moving files", Template = "File: [1], Directory: [9], Size: [6]" },
            new ActionTextRow { Action = "MsiPublishAssemblies", Description = "Publishing assembly information", Template = "Application Context:[1], Assembly Name:[2]" },
            new ActionTextRow { Action = "MsiUnpublishAssemblies", Description = "Unpublishing assembly information", Template = "Application Context:[1], Assembly Name:[2]" },
            new ActionTextRow { Action = "PatchFiles", Description = "Patching files", Template = "File: [1], Directory: [2], Size: [3]" },
            new ActionTextRow { Action = "ProcessComponents", Description = "Updating component registration" },
            new ActionTextRow { Action = "PublishComponents", Description = "Publishing Qualified Components", Template = "Component ID: [1], Qualifier: [2]" },
            new ActionTextRow { Action = "PublishFeatures", Description = "Publishing Product Features", Template = "Feature: [1]" },
            new ActionTextRow { Action = "PublishProduct", Description = "Publishing product information" },
            new ActionTextRow { Action = "RMCCPSearch", Description = "Searching for qualifying products" },
            new ActionTextRow { Action = "RegisterClassInfo", Description = "Registering Class servers", Template = "Class Id: [1]" },
            new ActionTextRow { Action = "RegisterComPlus", Description = "Registering COM+ Applications and Components", Template = "AppId: [1]{{, AppType: [2], Users: [3], RSN: [4]}}" },
            new ActionTextRow { Action = "RegisterExtensionInfo", Description = "Registering extension servers", Template = "Extension: [1]" },
            new ActionTextRow { Action = "RegisterFonts", Description = "Registering fonts", Template = "Font: [1]" },
            new ActionTextRow { Action = "RegisterMIMEInfo", Description = "Registering MIME info", Template = "MIME Content Type: [1], Extension: [2]" },
            new ActionTextRow { Action = "RegisterProduct", Description = "Registering product", Template = "[1]" },
            new ActionTextRow { Action = "RegisterProgIdInfo", Description = "Registering program identifiers", Template = "ProgId: [1]" },
            new ActionTextRow { Action = "RegisterTypeLibraries", Description = "Registering type libraries", Template = "LibID: [1]" },
            new ActionTextRow { Action = "RegisterUser", Description = "Registering user", Template = "[1]" },
            new ActionTextRow { Action = "RemoveDuplicateFiles", Description = "Removing duplicated files", Template = "File: [1], Directory: [9]" },
            new ActionTextRow { Action = "RemoveEnvironmentStrings", Description = "Updating environment strings", Template = "Name: [1], Value: [2], Action [3]" },
            new ActionTextRow { Action = "RemoveExistingProducts", Description = "Removing applications", Template = "Application: [1], Command line: [2]" },
            new ActionTextRow { Action = "RemoveFiles", Description = "Removing files", Template = "File: [1], Directory: [9]" },
            new ActionTextRow { Action = "RemoveFolders", Description = "Removing folders", Template = "Folder: [1]" },
            new ActionTextRow { Action = "RemoveIniValues", Description = "Removing INI files entries", Template = "File: [1], Section: [2], Key: [3], Value: [4]" },
            new ActionTextRow { Action = "RemoveODBC", Description = "Removing ODBC components" },
            new ActionTextRow { Action = "RemoveRegistryValues", Description = "Removing system registry values", Template = "Key: [1], Name: [2]" },
            new ActionTextRow { Action = "RemoveShortcuts", Description = "Removing shortcuts", Template = "Shortcut: [1]" },
            new ActionTextRow { Action = "Rollback", Description = "Rolling back action:", Template = "[1]" },
            new ActionTextRow { Action = "RollbackCleanup", Description = "Removing backup files", Template = "File: [1]" },
            new ActionTextRow { Action = "SelfRegModules", Description = "Registering modules", Template = "File: [1], Folder: [2]" },
            new ActionTextRow { Action = "SelfUnregModules", Description = "Unregistering modules", Template = "File: [1], Folder: [2]" },
            new ActionTextRow { Action = "SetODBCFolders", Description = "Initializing ODBC directories" },
            new ActionTextRow { Action = "StartServices", Description = "Starting services", Template = "Service: [1]" },
            new ActionTextRow { Action = "StopServices", Description = "Stopping services", Template = "Service: [1]" },
            new ActionTextRow { Action = "UnmoveFiles", Description = "Removing moved files", Template = "File: [1], Directory: [9]" },
            new ActionTextRow { Action = "UnpublishComponents", Description = "Unpublishing Qualified Components", Template = "Component ID: [1], Qualifier: [2]" },
            new ActionTextRow { Action = "UnpublishFeatures", Description = "Unpublishing Product Features", Template = "Feature: [1]" },
            new ActionTextRow { Action = "UnpublishProduct", Description = "Unpublishing product information" },
            new ActionTextRow { Action = "UnregisterClassInfo", Description = "Unregister Class servers", Template = "Class Id: [1]" },
            new ActionTextRow { Action = "UnregisterComPlus", Description = "Unregistering COM+ Applications and Components", Template = "AppId: [1]{{, AppType: [2]}}" },
            new ActionTextRow { Action = "UnregisterExtensionInfo", Description = "Unregistering extension servers", Template = "Extension: [1]" },
            new ActionTextRow { Action = "UnregisterFonts", Description = "Unregistering fonts", Template = "Font: [1]" },
            new ActionTextRow { Action = "UnregisterMIMEInfo", Description = "Unregistering MIME info", Template = "MIME Content Type: [1], Extension: [2]" },
            new ActionTextRow { Action = "UnregisterProgIdInfo", Description = "Unregistering program identifiers", Template = "ProgId: [1]" },
            new ActionTextRow { Action = "UnregisterTypeLibraries", Description = "Unregistering type libraries", Template = "LibID: [1]" },
            new ActionTextRow { Action = "WriteEnvironmentStrings", Description = "Updating environment strings", Template = "Name: [1], Value: [2], Action [3]" },
            new ActionTextRow { Action = "WriteIniValues", Description = "Writing INI files values", Template = "File: [1], Section: [2], Key: [3], Value: [4]" },
            new ActionTextRow { Action = "WriteRegistryValues", Description = "Writing system registry values", Template = "Key: [1], Name: [2], Value: [3]" }
        ]);
    }
}
