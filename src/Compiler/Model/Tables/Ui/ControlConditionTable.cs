/*
 * Describes the ControlCondition table schema, whose rows are added by ControlTable.Load while it
 * builds each control rather than by this Load. The primary key is all four columns joined by
 * tabs.
 */
using PelbeTor.Cli.Model.Interfaces;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlConditionTable : BaseTable<ControlConditionRow>
{
    internal override string TableName => "ControlCondition";
    internal override string TablePrimaryKey => "Dialog_\tControl_\tAction\tCondition";
    internal override string[] ColumnNames => ["Dialog_", "Control_", "Action", "Condition"];
    internal override string[] ColumnTypes => ["s72", "s50", "s50", "s255"];

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
    }
}
