/*
 * Turns each project file extension into HKEY_CLASSES_ROOT entries, written as registry table rows
 * rather than as Extension rows of its own. For each extension it finds or creates the component
 * of the handler file. It then adds, all owned by that component, a row mapping the dotted
 * extension to the ProgId, one mapping the ProgId to its description, a DefaultIcon row and one
 * shell command row per verb. When at least one extension exists, the register and unregister
 * actions for extensions and ProgIds are added to the execute sequence.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Msi;

namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/extension-table"/>
internal class ExtensionTable : BaseTable<ExtensionRow>
{
    internal override string TableName => nameof(Tables.TableName.Extension);
    internal override string[] ColumnNames => [
        nameof(ExtensionRow.Extension),
        nameof(ExtensionRow.Component_),
        nameof(ExtensionRow.ProgId_),
        nameof(ExtensionRow.MIME_),
        nameof(ExtensionRow.Feature_),
        ];
    /// <summary>
    /// Types line up by position with ColumnNames: lowercase s marks a required string column and
    /// uppercase S a nullable one, so ProgId and MIME may be empty.
    /// </summary>
    internal override string[] ColumnTypes => [ ColumnType.s255, ColumnType.s72, ColumnType.S255, ColumnType.S64, ColumnType.s38 ];
    internal override string TablePrimaryKey => nameof(ExtensionRow.Extension);


    internal override void Load(InstallerProject project, MsiDatabase database)
    {

        foreach (InstallerFileExtension iExtension in project.Extensions)
        {

            // This is REQUIRED because the left-hand column of RegistryTable must be an existing component
            // Or we could avoid AddRootRegistry() and always created a new ComponentRow, but we need to know the component, an already existing row in the ComponentTable, to lookup the MedaTable.LastSequence
            ComponentRow iComponent = ComponentFinder.FindComponent(database, project, iExtension.HandlerDirectory, iExtension.Handler, true);

            // The key is the extension with a leading dot, e.g. extension txt and ProgId My.Doc
            // give key .txt with value My.Doc.
            AddRootRegistry(database, $".{iExtension.Extension}", iExtension.ProgramId, iComponent);
            AddRootRegistry(database, iExtension.ProgramId, iExtension.Description, iComponent);
            // Without an icon, the value is the quoted handler file reference, e.g. "[#key]".
            // Otherwise only the icon's file name is kept and placed after [INSTALLFOLDER].
            AddRootRegistry(database, $"{iExtension.ProgramId}\\DefaultIcon", string.IsNullOrEmpty(iExtension.Icon) ? $"\"[#{iComponent.Component}]\"" : $"[INSTALLFOLDER]{Path.GetFileName(iExtension.Icon)}", iComponent);

            foreach (InstallerFileExtensionVerb iVerb in iExtension.Verbs) {

                string command = string.IsNullOrEmpty(iVerb.Command) ? $"\"[#{iComponent.Component}]\"" : iVerb.Command;
                string argument = string.IsNullOrEmpty(iVerb.Argument) ? $"\"%1\"" : iVerb.Argument;
                // The verb is lowercased, e.g. verb Open gives My.Doc\shell\open\command. The
                // command defaults to the quoted handler file, and the argument defaults to "%1",
                // the path of the file being opened.
                AddRootRegistry(database, $"{iExtension.ProgramId}\\shell\\{iVerb.Verb.ToString().ToLower()}\\command", $"{command} {argument}", iComponent);

            }

        }

        // Unregister actions go after InstallInitialize and register actions after InstallFiles.
        // Projects with no extensions get none of these steps.
        if (project.Extensions.Count > 0)
        {
            database.InstallExecuteSequenceTable.InsertAfterInstallInitialize("UnregisterExtensionInfo");
            database.InstallExecuteSequenceTable.InsertAfterInstallInitialize("UnregisterProgIdInfo");
            database.InstallExecuteSequenceTable.InsertAfterInstallFiles("RegisterExtensionInfo");
            database.InstallExecuteSequenceTable.InsertAfterInstallFiles("RegisterProgIdInfo");
        }

    }

    private void AddRootRegistry(MsiDatabase database, string key, string value, ComponentRow component)
    {

        // Each call adds a separate row under the classes root with a fresh id from GetId.
        // Repeated keys therefore give repeated rows, not merged ones.
        RegistryRow r = new()
        {
            Registry = StringExtensions.GetId("rei", 30),
            Root = (int)RegistryRootKey.msidbRegistryRootClassesRoot,
            Key = key,
            Value = value,
            Component_ = component
        };
        database.RegistryTable.Rows.Add(r);

    }

}
