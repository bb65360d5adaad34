using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

// For documentation, see:
// https://learn.microsoft.com/en-us/windows/win32/msi/installuisequence-table

/// <summary>
/// Defines the installer flow for the UI.
/// </summary>
internal class InstallUISequenceRow
{
	/// <summary>
	/// Action is the primary key and must be unique within this table.
	/// </summary>
	public string Action { get; set; } = string.Empty;
	public string Condition { get; set; } = string.Empty;
	public int Sequence { get; set; }
	
	/// <summary>
	/// The fields are joined by tabs in the same order as ColumnNames, so this order must stay the
	/// same as that list.
	/// </summary>
	public override string ToString()
	{
		return $"{Action}\t{Condition}\t{Sequence}";
	}
}

internal class InstallUISequenceTable : BaseTable<InstallUISequenceRow>
{
    internal override string TableName => "InstallUISequence";
    
    internal override string[] ColumnNames => ["Action", "Condition", "Sequence"];

    internal override string[] ColumnTypes => ["s72", "S255", "I2"];

    internal override string TablePrimaryKey => "Action";

    /// <summary>
    /// There is no counter for InstallValidate or the other anchors, since the table loaded here
    /// has only these two gaps for inserted actions.
    /// </summary>
    private int AfterCostFinalizeSequence = 1001;
    private int AfterInstallFilesSequence = 4001;

    /// <summary>
    /// Inserts an action to be performed after CostFinalize.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterCostFinalize(string action, string condition)
    {
        Rows.Add(new InstallUISequenceRow()
        {
	        Action = action,
	        Condition = condition,
	        Sequence = AfterCostFinalizeSequence
        });
        
        AfterCostFinalizeSequence++;
        
        // Slots 1001 to 1198 can be used without an error, but the dialogs in Load start at 1296,
        // so actions from 1200 up would run after MigrateFeatureStates.
        if (AfterCostFinalizeSequence > 1199)
        {
            throw new ApplicationException("The number of supported custom actions after 'CostFinalize' was exceeded.");
        }
    }

    /// <summary>
    /// Inserts an action to be performed after InstallFiles.
    /// Sequence order is needed, since we need to control the order of our actions.
    /// </summary>
    /// <param name="action"></param>
    /// <param name="condition"></param>
    public void InsertAfterInstallFiles(string action, string condition)
    {
        Rows.Add(new InstallUISequenceRow()
        {
	        Action = action,
	        Condition = condition,
	        Sequence = AfterInstallFilesSequence
        });

        AfterInstallFilesSequence++;

        // This check uses ">" where the execute table uses ">=", so here slots 4001 to 4998 can be
        // used, and the call that gets 4999 adds its row and then throws.
        if (AfterInstallFilesSequence > 4999)
        {
            throw new ApplicationException("The number of supported custom actions after 'InstallFiles' was exceeded.");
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
	    // The negative sequences -3, -2 and -1 mark the dialogs for fatal error, user exit and
	    // normal exit. They are not steps that run in order.
	    Rows.AddRange(
	    [
		    new InstallUISequenceRow()
		    {
			    // Names like ResumeDlg and SET_INSTALLFOLDER must match Dialog or CustomAction
			    // rows elsewhere, or the sequence will point at actions that do not exist.
			    Action = "FatalError",
			    Sequence = -3
		    },
		    new()
		    {
			    Action = "UserExit",
			    Sequence = -2
		    },
		    new()
		    {
			    Action = "ExitDialog",
			    Sequence = -1
		    },
		    new()
		    {
			    Action = "FindRelatedProducts",
			    Sequence = 25
		    },
		    new()
		    {
			    Action = "AppSearch",
			    Sequence = 50
		    },
		    new()
		    {
			    Action = "SET_INSTALLFOLDER",
			    Condition = "PREVIOUSINSTALLFOLDER<>\"\"",
			    Sequence = 51
		    },
		    new()
		    {
			    Action = "LaunchConditions",
			    Sequence = 100
		    },
		    new()
		    {
			    Action = "ValidateProductID",
			    Sequence = 700
		    },
		    new()
		    {
			    Action = "CostInitialize",
			    Sequence = 800
		    },
		    new()
		    {
			    Action = "FileCost",
			    Sequence = 900
		    },
		    new()
		    {
			    Action = "CostFinalize",
			    Sequence = 1000
		    },
		    new()
		    {
			    Action = "MigrateFeatureStates",
			    Sequence = 1200
		    },
		    new()
		    {
			    Action = "ResumeDlg",
			    Condition = "Installed AND (RESUME OR Preselected)",
			    Sequence = 1296
		    },
		    new()
		    {
			    Action = "WelcomeDlg",
			    Condition = "NOT Installed OR PATCH",
			    Sequence = 1297
		    },
		    new()
		    {
			    Action = "MaintenanceWelcomeDlg",
			    Condition = "Installed AND NOT RESUME AND NOT Preselected AND NOT PATCH",
			    Sequence = 1298
		    },
		    new()
		    {
			    Action = "ProgressDlg",
			    Sequence = 1299
		    },
		    new()
		    {
			    Action = "ExecuteAction",
			    Sequence = 1300
		    }
	    ]);
    }
}
