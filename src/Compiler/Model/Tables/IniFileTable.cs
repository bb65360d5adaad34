/*
 * Turns each key in every section of every project INI file into an IniFile row that writes that
 * key under WindowsFolder. Each key gets its own component tied to the default feature, plus a
 * matching RemoveIniFile row. Keys marked read-if-exists also get Signature, IniLocator and
 * AppSearch rows, so the existing INI value is read into the property named by the entry's value.
 * The write and remove actions are added to the execute sequence even when the project has no INI
 * files.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class IniFileTable : BaseTable<IniFileRow>
{
    internal override string TableName => nameof(Tables.TableName.IniFile);
    internal override string[] ColumnNames =>
    [
        nameof(IniFileRow.IniFile),
        nameof(IniFileRow.FileName),
        nameof(IniFileRow.DirProperty),
        nameof(IniFileRow.Section),
        nameof(IniFileRow.Key),
        nameof(IniFileRow.Value),
        nameof(IniFileRow.Action),
        nameof(IniFileRow.Component_)
    ];

    internal override string[] ColumnTypes => [ ColumnType.s72, ColumnType.l255, ColumnType.S72, ColumnType.l96, ColumnType.l128, ColumnType.l255, ColumnType.i2, ColumnType.s128 ];
    internal override string TablePrimaryKey => nameof(IniFileRow.IniFile);

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        foreach (InstallerIniFile iIniFile in project.IniFiles)
        {

            // The short-name form is computed once per file and reused for all of its keys.
            string filename = iIniFile.Filename.GetFileShortName();

            foreach (InstallerIniFileSection iSection in iIniFile.Sections)
            {

                foreach (InstallerIniFileEntry item in iSection.Items)
                {

                    string id = StringExtensions.GetId("ini_file_row", 30);
                    // This is requested for every key, and the component is placed in the returned
                    // WindowsFolder directory row, the same folder DirProperty names.
                    DirectoryRow directory = DirectoryTable.CreateDirectoryChain(database, "WindowsFolder");
                    IniFileRow iniRow = new()
                    {
                        IniFile = id,
                        FileName = filename,
                        DirProperty = "WindowsFolder",
                        Section = iSection.Section,
                        Key = item.Key,
                        Value = item.Value,
                        Action = (int)item.WriteMode,
                        Component_ = new ComponentRow()
                        {
                            Component = id,
                            ComponentId = Guid.NewGuid().ToMsiGuid(),
                            Directory_ = directory,
                            Attributes = (int)ComponentAttributes.ComponentAttributes64bit,
                            Condition = string.Empty
                        }
                    };

                    // Reading back requires the value to be a bracketed property such as [MYPROP],
                    // because the property name is cut out of it below.
                    if (item.ReadMode == Cli.Model.Enums.InstallerIniFileEntryReadMode.ReadIfExists)
                    {
                        if (!iniRow.Value.IsPropertyFormat())
                            throw new ApplicationException($"In order to attempt reading its value during upgrades, the Ini file '{iIniFile.Filename}' entry '{iniRow.Key}' must have its value in a property format. E.g. [MYPROP]");

                        // The locator uses the row's id as its signature and reads the whole raw
                        // value, since Field is 0.
                        IniLocatorRow iniLocator = new()
                        {
                            Signature_ = new SignatureRow() { Signature = id, FileName = iniRow.FileName },
                            FileName = iniRow.FileName,
                            Section = iniRow.Section,
                            Key = iniRow.Key,
                            Field = 0,
                            Type = (int)IniLocatorRowType.RawValue
                        };
                        database.SignatureTable.Rows.Add(iniLocator.Signature_);
                        database.IniLocatorTable.Rows.Add(iniLocator);
                        // The slice [1..^1] drops the brackets, so value [MYPROP] gives property
                        // MYPROP, which AppSearch fills from the located INI value.
                        database.AppSearchTable.Rows.Add(new AppSearchRow() { Signature_ = iniLocator.Signature_.Signature, Property = iniRow.Value[1..^1] });
                        // The same property name is also appended to the secure custom properties.
                        database.PropertyTable.AppendSecureCustomProperty(iniRow.Value[1..^1]);

                    }

                    database.ComponentTable.Rows.Add(iniRow.Component_);
                    // Every INI component joins DefaultFeature.
                    database.FeatureComponentsTable.Rows.Add(new FeatureComponentsRow() { Component_ = iniRow.Component_, Feature_ = database.FeatureTable.DefaultFeature });
                    // CreateFolder ties the component to INSTALLFOLDER, not to the WindowsFolder
                    // directory the component sits in.
                    database.CreateFolderTable.Rows.Add(new CreateFolderRow() { Component_ = iniRow.Component_, Directory_ = DirectoryTable.INSTALLFOLDER });
                    Rows.Add(iniRow);
                    // Each written key gets a matching removal row built from the same IniFile
                    // row.
                    database.RemoveIniFileTable.Rows.Add(RemoveIniFileRow.LoadFrom(iniRow));

                }


            }

        }

        database.InstallExecuteSequenceTable.InsertAfterInstallInitialize(nameof(InstallExecuteSequenceAction.RemoveIniValues));
        database.InstallExecuteSequenceTable.InsertAfterInstallInitialize(nameof(InstallExecuteSequenceAction.WriteIniValues));

    }

}
