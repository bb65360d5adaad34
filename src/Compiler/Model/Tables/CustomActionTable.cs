/*
 * Builds CustomAction rows from the project's custom actions and schedules each one into the
 * sequence tables held by MsiDatabase, according to its Schedule value. It then adds a fixed set
 * of property-setting actions that switch dialog texts between install and upgrade. These rows
 * only reach disk when Export is called later.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    /// <summary>
    /// One CustomAction record. ToString writes the five columns tab-separated in ColumnNames
    /// order, and a null ExtendedType becomes an empty field.
    /// </summary>
    internal class CustomActionRow
    {
        public string Action { get; set; } = string.Empty;
        public int Type { get; set; }
        public string Source { get; set; } = string.Empty;
        public string Target { get; set; } = string.Empty;
        public string ExtendedType { get; set; }

        public override string ToString()
        {
            return $"{Action}\t{Type}\t{Source}\t{Target}\t{ExtendedType}";
        }
    }

    internal class CustomActionTable : BaseTable<CustomActionRow>
    {
        internal override string TableName => "CustomAction";
        internal override string[] ColumnNames => ["Action", "Type", "Source", "Target", "ExtendedType"];
        /// <summary>
        /// S255 lets Target hold long formatted text such as the dialog strings below, while I4
        /// makes ExtendedType a nullable integer column.
        /// </summary>
        internal override string[] ColumnTypes => ["s72", "i2", "S72", "S255", "I4"];
        internal override string TablePrimaryKey => "Action";

        /// <summary>
        /// Project actions are added first, in project order, and the fixed actions follow them.
        /// </summary>
        internal override void Load(InstallerProject project, MsiDatabase database)
        {
            foreach (InstallerCustomAction customAction in project.CustomActions)
            {
                // Type is the sum of the flags combined from ExecutionContext plus the integer
                // values of ScheduleType and SourceType. This sum equals their bitwise union only
                // when those values share no bits.
                CustomActionRow row = new CustomActionRow()
                {
                    Action = customAction.Action,
                    Type = customAction.ExecutionContext.CombineEnum<InstallerCustomActionExecutionContextType>() + (int)customAction.ScheduleType + (int)customAction.SourceType,
                    Source = customAction.Source,
                    Target = customAction.Target,
                    ExtendedType = customAction.ExtendedType,
                };
                Rows.Add(row);
                // AfterCostFinalize is the only choice scheduled in both the execute and UI
                // sequences; every other choice goes into the execute sequence only. Any Schedule
                // value not listed here aborts the build with an ApplicationException, after the
                // row has already been added to Rows.
                switch (customAction.Schedule)
                {
                    case InstallerCustomActionExecutionSequenceType.AfterCostFinalize:
                        database.InstallExecuteSequenceTable.InsertAfterCostFinalize(row.Action, customAction.Condition);
                        database.InstallUISequenceTable.InsertAfterCostFinalize(row.Action, customAction.Condition);
                        break;
                    case InstallerCustomActionExecutionSequenceType.AfterInstallInitialize:
                        // customAction.Action and row.Action hold the same string, so either one
                        // can be passed as the sequence key.
                        database.InstallExecuteSequenceTable.InsertAfterInstallInitialize(customAction.Action, customAction.Condition);
                        break;
                    case InstallerCustomActionExecutionSequenceType.BeforeInstallFiles:
                        database.InstallExecuteSequenceTable.InsertBeforeInstallFiles(customAction.Action, customAction.Condition);
                        break;
                    case InstallerCustomActionExecutionSequenceType.AfterInstallFiles:
                        database.InstallExecuteSequenceTable.InsertAfterInstallFiles(row.Action, customAction.Condition);
                        break;
                    case InstallerCustomActionExecutionSequenceType.BeforeInstallFinalize:
                        database.InstallExecuteSequenceTable.InsertBeforeInstallFinalize(customAction.Action, customAction.Condition);
                        break;
                    default:
                        throw new ApplicationException($"The schedule type '{customAction.Schedule}' is not support yet.");
                }
            }
            // Each of these rows uses the Property source type, which sets the property named in
            // Source to the formatted Target text, with [ProductName] and [PREVIOUSINSTALLFOLDER]
            // resolved at install time. SET_INSTALLFOLDER copies the folder found by AppSearch
            // into INSTALLFOLDER. A project action with one of these names would produce two rows
            // with the same Action key.
            Rows.AddRange([
                // --------------------------------------------
                // Add PREVIOUSINSTALLFOLDER to CustomAction table
                new CustomActionRow { Action = "SET_INSTALLFOLDER" , Type = (int)InstallerCustomActionSourceType.Property, Source = "INSTALLFOLDER" , Target = "[PREVIOUSINSTALLFOLDER]" },
                // --------------------------------------------
                // Text change on welcome and verify screen when upgrading (after cost finalize)
                new CustomActionRow { Action = "SET_WELCOMEDLG_TEXT" , Type = (int)InstallerCustomActionSourceType.Property, Source = "WELCOMEDLG_TEXT" , Target = "The Setup Wizard will upgrade [ProductName] on your computer. Click Next to continue or Cancel to exit the Setup Wizard." },
                new CustomActionRow { Action = "SET_VERIFYDLG_TEXT" , Type = (int)InstallerCustomActionSourceType.Property, Source = "VERIFYDLG_TEXT" , Target = "Click Upgrade to begin the upgrade. Click Back to review or change any of your upgrade settings. Click Cancel to exit the wizard." },
                new CustomActionRow { Action = "SET_VERIFYDLG_BUTTON" , Type = (int)InstallerCustomActionSourceType.Property, Source = "VERIFYDLG_BUTTON" , Target = "Upgrade" },
                new CustomActionRow { Action = "SET_VERIFYDLG_TITLEINSTALL" , Type = (int)InstallerCustomActionSourceType.Property, Source = "VERIFYDLG_TITLE" , Target = "{\\PelbeTor_Font_Title}Ready to install [ProductName]" },
                new CustomActionRow { Action = "SET_VERIFYDLG_TITLE" , Type = (int)InstallerCustomActionSourceType.Property, Source = "VERIFYDLG_TITLE" , Target = "{\\PelbeTor_Font_Title}Ready to upgrade [ProductName]" },
                new CustomActionRow { Action = "SET_PROGRESSDLG_TITLE_INSTALL" , Type = (int)InstallerCustomActionSourceType.Property, Source = "PROGRESSDLG_TITLE" , Target = "{\\PelbeTor_Font_Title}Installing [ProductName]" },
                new CustomActionRow { Action = "SET_PROGRESSDLG_TITLE" , Type = (int)InstallerCustomActionSourceType.Property, Source = "PROGRESSDLG_TITLE" , Target = "{\\PelbeTor_Font_Title}Upgrading [ProductName]" },
                new CustomActionRow { Action = "SET_PROGRESSDLG_TEXT_INSTALL" , Type = (int)InstallerCustomActionSourceType.Property, Source = "PROGRESSDLG_TEXT" , Target = "Please wait while the Setup Wizard installs [ProductName]." },
                new CustomActionRow { Action = "SET_PROGRESSDLG_TEXT" , Type = (int)InstallerCustomActionSourceType.Property, Source = "PROGRESSDLG_TEXT" , Target = "Please wait while the Setup Wizard upgrades [ProductName]." },
            ]);
            // Each pair of actions that sets the same property carries opposite conditions,
            // PELBETOR_UPGRADE_DETECTED and NOT PELBETOR_UPGRADE_DETECTED, so only one of the pair
            // runs. For example, VERIFYDLG_TITLE becomes "Ready to install [ProductName]" on a
            // fresh install and "Ready to upgrade [ProductName]" on an upgrade. WELCOMEDLG_TEXT,
            // VERIFYDLG_TEXT and VERIFYDLG_BUTTON have only an upgrade variant, so these actions
            // leave them untouched on a fresh install.
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_WELCOMEDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_BUTTON", "PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TITLEINSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TITLE", "PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TITLE_INSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TITLE", "PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TEXT_INSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallUISequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");

            // The same nine actions also go into the execute sequence, so the properties are set
            // even when the UI sequence is skipped, as in a silent install.
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_WELCOMEDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_BUTTON", "PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TITLEINSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_VERIFYDLG_TITLE", "PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TITLE_INSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TITLE", "PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TEXT_INSTALL", "NOT PELBETOR_UPGRADE_DETECTED");
            database.InstallExecuteSequenceTable.InsertAfterCostFinalize("SET_PROGRESSDLG_TEXT", "PELBETOR_UPGRADE_DETECTED");
        }
    }
}
