/*
 * Defines the AdminUISequence table, the user-interface actions for an administrative
 * installation, with the same action, condition and sequence columns and tab-separated output as
 * the execute sequence.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class AdminUISequenceRow
{
    public string Action { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;
    public int Sequence { get; set; }

    public override string ToString()
    {
        return $"{Action}\t{Condition}\t{Sequence}";
    }
}

internal class AdminUISequenceTable : BaseTable<AdminUISequenceRow>
{
    internal override string TableName => "AdminUISequence";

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
        // Rows need not be listed in sequence order, because the installer orders them by the
        // Sequence column: CostInitialize at 800 runs before FileCost at 900. ExitDialog, UserExit
        // and FatalError use -1, -2 and -3, the installer's reserved numbers for the actions shown
        // on success, on user cancel and on a fatal error.
        Rows.AddRange([
            new AdminUISequenceRow { Action = "FileCost", Sequence = 900 },
            new AdminUISequenceRow { Action = "CostInitialize", Sequence = 800 },
            new AdminUISequenceRow { Action = "CostFinalize", Sequence = 1000 },
            new AdminUISequenceRow { Action = "ExitDialog", Sequence = -1 },
            new AdminUISequenceRow { Action = "FatalError", Sequence = -3 },
            new AdminUISequenceRow { Action = "UserExit", Sequence = -2 },
            new AdminUISequenceRow { Action = "ExecuteAction", Sequence = 1300 }
        ]);
    }
}
