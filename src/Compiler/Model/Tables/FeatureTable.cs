using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class FeatureTable : BaseTable<FeatureRow>
{
    /// <summary>
    /// Set once in the constructor so other tables, such as IniFileTable, can link components to it
    /// before or after Load.
    /// </summary>
    public FeatureRow DefaultFeature;

    internal override string TableName => nameof(Tables.TableName.Feature);
    internal override string TablePrimaryKey => nameof(FeatureRow.Feature);
    internal override string[] ColumnNames =>
    [
        nameof(FeatureRow.Feature),
        nameof(FeatureRow.Feature_Parent),
        nameof(FeatureRow.Title),
        nameof(FeatureRow.Description),
        nameof(FeatureRow.Display),
        nameof(FeatureRow.Level),
        nameof(FeatureRow.Directory_),
        nameof(FeatureRow.Attributes)
    ];

    internal override string[] ColumnTypes => [ ColumnType.s38, ColumnType.S38, ColumnType.L64, ColumnType.L255, ColumnType.I2, ColumnType.i2, ColumnType.S72, ColumnType.i2 ];

    // https://learn.microsoft.com/en-us/windows/win32/msi/feature-table
    // No more than 16 features can be displayed in the top-level menu of the installation UI due to limitations in the control used to display them.
    public FeatureTable()
        => DefaultFeature = new FeatureRow
        {
            Feature = "DefaultFeature",
            Display = 2,
            Level = 1,
            Attributes = 0
        };

    /// <summary>
    /// Only components already in ComponentTable when this runs are linked to DefaultFeature.
    /// Components added later must add their own FeatureComponents rows.
    /// </summary>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        
        DefaultFeature.Title = project.Package.ProductName;
        DefaultFeature.Description = project.Package.Description ?? $"Default feature for {project.Package.ProductName}";

        // ADD: https://learn.microsoft.com/en-us/windows/win32/msi/registry-installers
        // We need more feature with at least the install folder to make installation dialog from the GUI visible and proper
        FeatureRow featureApplication = new()
        {
            Feature = "Application",
            Title = project.Package.ProductName,
            Description = project.Package.Description ?? $"Default feature for {project.Package.ProductName}",
            Display = 4,
            Level = 1,
            Attributes = 0
        };

        // Both features are added here, after the constructor and after Title and Description are
        // filled in from the package.
        database.FeatureTable.Rows.Add(DefaultFeature);
        database.FeatureTable.Rows.Add(featureApplication);

        // We haven't added future rows in the other tables, so this section is required. The other rows will be added by default to DefaultFeature. 
        database.ComponentTable.Rows.ForEach(component => 
        {
            database.FeatureComponentsTable.Rows.Add(new FeatureComponentsRow()
            {
                Feature_ = DefaultFeature,
                Component_ = component 
            });
        });

        // Create a dummy component for the registry entry. We need at least one component to add a registry entry because the have to be a valid reference.
        // The file components are created in the FileTable, but the registry ones aren't.
        string registryComponentId = StringExtensions.GetId("registry_component", 30);

        ComponentRow registryComponent = new()
        {
            Component = registryComponentId,
            ComponentId = Guid.NewGuid().ToMsiGuid(),
            Directory_ = DirectoryTable.INSTALLFOLDER,
            Attributes = (int)(ComponentAttributes.ComponentAttributesRegistryKeyPath | ComponentAttributes.ComponentAttributes64bit),
            Condition = string.Empty,
            KeyPath = registryComponentId
        };
        database.ComponentTable.Rows.Add(registryComponent);

        database.FeatureComponentsTable.Rows.Add(new FeatureComponentsRow()
        {
            Feature_ = featureApplication,
            Component_ = registryComponent
        });

        // https://learn.microsoft.com/en-us/windows/win32/msi/installlocation

        string registryKeyPathInstallFolder = $@"SOFTWARE\{project.Package.Manufacturer}\{project.Package.ProductName}";
        // The Registry key reuses the component name, so the component's KeyPath points at this
        // row.
        database.RegistryTable.Rows.Add(new RegistryRow()
        {
            Registry = registryComponent.Component,
            Root = (int)RegistryRootKey.msidbRegistryRootLocalMachine,
            Key = registryKeyPathInstallFolder,
            Name = "InstallFolder",
            Value = $"[INSTALLFOLDER]",
            Component_ = registryComponent
        });

        // Lets AppSearch read back the stored InstallFolder value under this signature. Both use
        // the same HKLM key and name as the row written above.
        database.RegLocatorTable.Rows.Add(new RegLocatorRow { 
            Signature_ = $"ProductInstallFolderEntry",
            Root = (int)RegistryRootKey.msidbRegistryRootLocalMachine,
            Key = registryKeyPathInstallFolder,
            Name = "InstallFolder",
            Type = RegLocatorType.msidbLocatorTypeRawValue | RegLocatorType.msidbLocatorType64bit
        });

        // WiX seems to add this by default to the installer.
        database.RemoveFileTable.Rows.Add(new RemoveFileRow
        {
            FileKey = "CleanupApplicationFolder",
            Component_ = registryComponent,
            DirProperty = "INSTALLFOLDER",
            InstallMode = RemoveFileInstallMode.msidbRemoveFileInstallModeOnRemove
        });

    }

}
