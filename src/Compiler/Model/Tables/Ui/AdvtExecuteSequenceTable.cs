/*
 * Supplies a fixed advertise-time execute sequence. Load ignores the project and the database and
 * adds the same seven standard actions each time, all with empty conditions.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class AdvtExecuteSequenceTable : BaseTable<AdvtExecuteSequenceRow>
{
    internal override string TableName => "AdvtExecuteSequence";
    internal override string[] ColumnNames => ["Action", "Condition", "Sequence"];
    internal override string[] ColumnTypes => ["s72", "S255", "I2"];
    internal override string TablePrimaryKey => "Action";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // List order does not matter here, because the Sequence value sets run order:
        // CostInitialize (800) runs before CostFinalize (1000), and InstallFinalize (6600) runs
        // last.
        Rows.AddRange(
            [
                new AdvtExecuteSequenceRow() { Action = "InstallValidate", Sequence = 1400 },
                new AdvtExecuteSequenceRow() { Action = "CostInitialize", Sequence = 800 },
                new AdvtExecuteSequenceRow() { Action = "CostFinalize", Sequence = 1000 },
                new AdvtExecuteSequenceRow() { Action = "PublishFeatures", Sequence = 6300 },
                new AdvtExecuteSequenceRow() { Action = "PublishProduct", Sequence = 6400 },
                new AdvtExecuteSequenceRow() { Action = "InstallInitialize", Sequence = 1500 },
                new AdvtExecuteSequenceRow() { Action = "InstallFinalize", Sequence = 6600 }
            ]
        );
    }
}
