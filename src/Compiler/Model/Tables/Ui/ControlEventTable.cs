/*
 * Describes the ControlEvent table schema, whose rows are added by ControlTable.Load rather than
 * by this Load. The key leaves out Ordering, so two events that differ only in Ordering share a
 * key.
 */
using PelbeTor.Cli.Model.Interfaces;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlEventTable : BaseTable<ControlEventRow>
{
    internal override string TableName => "ControlEvent";
    internal override string[] ColumnNames => ["Dialog_", "Control_", "Event", "Argument", "Condition", "Ordering"];
    internal override string[] ColumnTypes => ["s72", "s50", "s50", "s255", "s255", "I2"];
    internal override string TablePrimaryKey => "Dialog_\tControl_\tEvent\tArgument\tCondition";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
    }
}
