/*
 * Defines the AdminExecuteSequence table, which lists the standard actions run during an
 * administrative installation and the order they run in. Each row is an action name, an optional
 * condition and a sequence number, written tab-separated in column order.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class AdminExecuteSequenceRow
{
    public string Action { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;
    public int Sequence { get; set; }

    public override string ToString()
    {
        return $"{Action}\t{Condition}\t{Sequence}";
    }
}

internal class AdminExecuteSequenceTable : BaseTable<AdminExecuteSequenceRow>
{
    internal override string TableName => "AdminExecuteSequence";

    internal override string[] ColumnNames =>
    [
        "Action",
        "Condition",
        "Sequence"
    ];

    internal override string[] ColumnTypes =>
    [
        "s72",
        "S255",
        "I2"
    ];

    internal override string TablePrimaryKey => "Action";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // The installer runs these actions in ascending Sequence order, from costing (800 to 1000)
        // through validation and InstallInitialize, then copies the package and files, and ends
        // with InstallFinalize at 6600. A new action needs an unused number in the right gap. An
        // empty Condition lets the action always run.
        Rows.AddRange([
            new AdminExecuteSequenceRow { Action = "CostInitialize", Sequence = 800 },
            new AdminExecuteSequenceRow { Action = "FileCost", Sequence = 900 },
            new AdminExecuteSequenceRow { Action = "CostFinalize", Sequence = 1000 },
            new AdminExecuteSequenceRow { Action = "InstallValidate", Sequence = 1400 },
            new AdminExecuteSequenceRow { Action = "InstallInitialize", Sequence = 1500 },
            new AdminExecuteSequenceRow { Action = "InstallAdminPackage", Sequence = 3900 },
            new AdminExecuteSequenceRow { Action = "InstallFiles", Sequence = 4000 },
            new AdminExecuteSequenceRow { Action = "InstallFinalize", Sequence = 6600 }
        ]);
    }
}
