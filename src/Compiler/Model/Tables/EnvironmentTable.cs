/*
 * Turns each project environment entry into an Environment row backed by its own new component in
 * INSTALLFOLDER. Each component is registered with the default feature and given a CreateFolder
 * row. The standard write and remove actions are scheduled when any entry exists. Because this
 * code reads DirectoryTable.INSTALLFOLDER and FeatureTable.DefaultFeature, directory and feature
 * loading must run first; otherwise Directory_ is null and ComponentRow.ToString throws.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class EnvironmentRow
    {
        // Env is not clear in it's documentation but in reality needs to unique env per variable while Name is allowed to be cross row. https://learn.microsoft.com/en-us/windows/win32/msi/environment-table
        public string Environment { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public ComponentRow Component_ { get; set; } = new ComponentRow();

        public override string ToString()
        {
            return $"{Environment}\t{Name}\t{Value}\t{Component_?.Component}";
        }  
    }

    internal class EnvironmentTable : BaseTable<EnvironmentRow>
    {
        const string WriteEnvironmentStringsAction = "WriteEnvironmentStrings";
        const string RemoveEnvironmentStringsAction = "RemoveEnvironmentStrings";
        internal override string TableName => "Environment";
        internal override string[] ColumnNames => ["Environment", "Name", "Value", "Component_"];
        /// <summary>
        /// L0 marks nullable, localizable text with no length limit for Name and Value.
        /// </summary>
        internal override string[] ColumnTypes => ["s72", "L0", "L0", "s72"];
        internal override string TablePrimaryKey => TableName;

        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (var environment in project.Environment)
            {
                // Environment gets a freshly generated key for each entry, while Name comes from
                // the project, so two entries may share the same Name.
                var envItem = new EnvironmentRow()
                {
                    Environment = StringExtensions.GetId(source: "env"),
                    Name = environment.RecordName,
                    Value = environment.RecordValue,
                    Component_ = new ComponentRow { Component = StringExtensions.GetId(source: "env"), ComponentId = Guid.NewGuid().ToMsiGuid(), Attributes = (int)ComponentAttributes.ComponentAttributes64bit, Directory_ = DirectoryTable.INSTALLFOLDER, }
                };
                // The component has a new MSI GUID, the 64-bit attribute and no KeyPath. The
                // CreateFolder row below gives it INSTALLFOLDER as a folder to create.
                database.ComponentTable.Rows.Add(envItem.Component_);
                database.FeatureComponentsTable.Rows.Add(
                    new FeatureComponentsRow()
                    {
                        Component_ = envItem.Component_,
                        Feature_ = database.FeatureTable.DefaultFeature,
                    });
                database.CreateFolderTable.Rows.Add(new CreateFolderRow
                {
                    Component_ = envItem.Component_,
                    Directory_ = DirectoryTable.INSTALLFOLDER
                });

                Rows.Add(envItem);
            }

            // Both standard actions go before InstallFinalize with an empty condition. When there
            // are no entries, neither is scheduled.
            if (project.Environment.Count > 0)
            {
                database.InstallExecuteSequenceTable.InsertBeforeInstallFinalize(WriteEnvironmentStringsAction, string.Empty);
                database.InstallExecuteSequenceTable.InsertBeforeInstallFinalize(RemoveEnvironmentStringsAction, string.Empty);
            }
        }
    }
}
