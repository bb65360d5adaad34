using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/installexecutesequence-table

internal class InstallExecuteSequenceTable : BaseTable<InstallExecuteSequenceRow>
{
    /// <summary>
    /// Each row is keyed by Action, so adding the same action twice gives two rows with the same
    /// primary key.
    /// </summary>
    internal override string TableName => "InstallExecuteSequence";
    
    /// <summary>
    /// Column names, types and values in ToString must stay in the same order, since each row is
    /// written as tab-separated fields.
    /// </summary>
    internal override string[] ColumnNames => ["Action", "Condition", "Sequence"];

    /// <summary>
    /// "s72" is a required string of up to 72 characters, "S255" a nullable string and "I2" a
    /// nullable 16-bit integer, so every Sequence must fit in a short.
    /// </summary>
    internal override string[] ColumnTypes => ["s72", "S255", "I2"];

    internal override string TablePrimaryKey => "Action";
    
    /// <summary>
    /// Each counter is the next free slot in a gap between two built-in actions from Load, for
    /// example CostFinalize at 1000 and MigrateFeatureStates at 1200.
    /// </summary>
    private int AfterCostFinalizeSequence = 1001;
    private int AfterInstallValidateSequence = 1401;
    private int AfterInstallInitializeSequence = 1550;
    /// <summary>
    /// Counts down from just below InstallFinalize at 6600, so the action added last runs first,
    /// directly after PublishProduct at 6400.
    /// </summary>
    private int BeforeInstallFinalizeSequence = 6599;
    /// <summary>
    /// Counts down from just below InstallFiles at 4000, so later calls get lower numbers and run
    /// earlier, but still after CreateFolders at 3700.
    /// </summary>
    private int BeforeInstallFilesSequence = 3999;
    private int AfterInstallFilesSequence = 4001;
    
    /// <summary>
    /// Inserts an action to be performed after CostFinalize.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterCostFinalize(string action, string condition = "")
    {
        // The row takes the current counter value, and the counter moves only after the row is
        // added.
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = AfterCostFinalizeSequence
        });
        
        AfterCostFinalizeSequence++;
        
        // The check runs after the row is added, so the call that gets sequence 1199 still adds
        // its row and then throws. Slots 1001 to 1198 can be used without an error, which keeps
        // clear of MigrateFeatureStates at 1200.
        if (AfterCostFinalizeSequence > 1199)
        {
            throw new ApplicationException("The number of supported custom actions after 'CostFinalize' was exceeded.");
        }
    }
    
    /// <summary>
    /// Inserts an action to be performed after InstallValidate.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterInstallValidate(string action, string condition = "")
    {
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = AfterInstallValidateSequence
        });
        
        AfterInstallValidateSequence++;

        // Slots 1401 to 1498 work without an error; the call that gets 1499 adds its row and then
        // throws, keeping clear of InstallInitialize at 1500.
        if (AfterInstallValidateSequence >= 1500)
        {
            throw new ApplicationException(
                "The number of supported custom actions after 'AfterInstallValidate' was exceeded.");
        }
    }
    
    /// <summary>
    /// Inserts an action to be performed before InstallFiles. Each later call gets a lower
    /// sequence, so actions run in the reverse of the order they were added.
    /// </summary>
    public void InsertBeforeInstallFiles(string action, string condition = "")
    {
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = BeforeInstallFilesSequence
        });

        BeforeInstallFilesSequence--;
            
        // Slots 3999 down to 3701 work without an error; the call that gets 3700 adds its row and
        // then throws, since 3700 is CreateFolders.
        if (BeforeInstallFilesSequence <= 3699)
        {
            throw new ApplicationException("The number of supported custom actions before 'InstallFiles' was exceeded.");
        }
    }
    
    /// <summary>
    /// Inserts an action to be performed after InstallFiles.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterInstallFiles(string action, string condition = "")
    {
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = AfterInstallFilesSequence
        });

        AfterInstallFilesSequence++;

        // The limit is 4998, which keeps clear of WriteRegistryValues at 5000, so slots 4001 to
        // 4997 can be used without an error.
        if (AfterInstallFilesSequence >= 4999)
        {
            throw new ApplicationException("The number of supported custom actions after 'InstallFiles' was exceeded.");
        }
    }

    /// <summary>
    /// Inserts an action to be performed after InstallInitialize.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterInstallInitialize(string action, string condition = "")
    {
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = AfterInstallInitializeSequence
        });

        AfterInstallInitializeSequence++;

        // The call that gets 1599 still adds its row and then throws, so slots 1550 to 1598 stay
        // below ProcessComponents at 1600. RemoveExistingProducts and RemoveRegistryValues at 1501
        // and 1502 always come before these actions.
        if (AfterInstallInitializeSequence > 1599)
        {
            throw new ApplicationException("The number of supported actions after 'InstallInitialize' was exceeded.");
        }
    }
    
    /// <summary>
    /// Inserts an action to be performed before InstallFinalize.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertBeforeInstallFinalize(string action, string condition)
    {
        Rows.Add(new InstallExecuteSequenceRow()
        {
            Action = action,
            Condition = condition,
            Sequence = BeforeInstallFinalizeSequence
        });

        BeforeInstallFinalizeSequence--;
            
        // Slots 6599 down to 6401 can be used before this throws, so actions added here always run
        // after PublishProduct at 6400.
        if (BeforeInstallFinalizeSequence < 6401)
        {
            throw new ApplicationException("The number of supported custom actions before 'InstallFinalize' was exceeded.");
        }
    }
    
    /// <summary>
    /// Loads the data for this table.
    /// These are hard-coded values.
    /// In the future, they might be configurable.
    /// </summary>
    /// <param name="project">
    /// The project file that provides the settings to customize the table with.
    /// </param>
    /// <param name="database">
    /// The database's values.
    /// </param>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // The rows are listed out of order, which is allowed because the installer runs them by
        // their Sequence value, not by their position in the table.
        Rows.AddRange(
            [
                new InstallExecuteSequenceRow()
                {
                    Action = "AppSearch",
                    Sequence = 50
                },
                new()
                {
                    Action = "InstallValidate",
                    Sequence = 1400
                },
                new()
                {
                    Action = "InstallFiles",
                    Sequence = 4000
                },
                new()
                {
                    Action = "FileCost",
                    Sequence = 900
                },
                new()
                {
                    Action = "CostInitialize",
                    Sequence = 800
                },
                new()
                {
                    Action = "CostFinalize",
                    Sequence = 1000
                },
                new()
                {
                    Action = "PublishFeatures",
                    Sequence = 6300
                },
                new()
                {
                    Action = "PublishProduct",
                    Sequence = 6400
                },
                new()
                {
                    Action = "CreateFolders",
                    Sequence = 3700
                },
                new()
                {
                    Action = "FindRelatedProducts",
                    Sequence = 25
                },
                new()
                {
                    Action = "LaunchConditions",
                    Sequence = 100
                },
                new()
                {
                    Action = "MigrateFeatureStates",
                    Sequence = 1200
                },
                new()
                {
                    Action = "ProcessComponents",
                    Sequence = 1600
                },
                new()
                {
                    Action = "RegisterProduct",
                    Sequence = 6100
                },
                new()
                {
                    Action = "RegisterUser",
                    Sequence = 6000
                },
                new()
                {
                    Action = "RemoveExistingProducts",
                    Sequence = 1501
                },
                new()
                {
                    Action = "RemoveFiles",
                    Sequence = 3500
                },
                new()
                {
                    Action = "RemoveFolders",
                    Sequence = 3600
                },
                new()
                {
                    Action = "RemoveRegistryValues",
                    Sequence = 1502
                },
                new()
                {
                    Action = "UnpublishFeatures",
                    Sequence = 1800
                },
                new()
                {
                    Action = "WriteRegistryValues",
                    Sequence = 5000
                },
                new()
                {
                    Action = "InstallInitialize",
                    Sequence = 1500
                },
                new()
                {
                    Action = "InstallFinalize",
                    Sequence = 6600
                },
                new()
                {
                    Action = "ValidateProductID",
                    Sequence = 700
                },
                new()
                {
                    Action = "StopServices",
                    Condition = "VersionNT",
                    Sequence = 1900
                },
                new()
                {
                    Action = "DeleteServices",
                    Condition = "VersionNT",
                    Sequence = 2000
                },
                new()
                {
                    Action = "InstallServices",
                    Condition = "VersionNT",
                    Sequence = 5800
                },
                new()
                {
                    Action = "StartServices",
                    Condition = "VersionNT",
                    Sequence = 5900
                }
            ]
        );
    }
}
