/*
 * Adds one fixed launch condition that stops installation when the downgrade property is set and
 * shows a message naming the product.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class LaunchConditionTable : BaseTable<LaunchConditionRow>
{
    internal override string TableName => nameof(Tables.TableName.LaunchCondition);
    internal override string[] ColumnNames =>
    [
        nameof(LaunchConditionRow.Condition),
        nameof(LaunchConditionRow.Description)
     ];

    internal override string[] ColumnTypes => [ ColumnType.s255, ColumnType.l255 ];
    internal override string TablePrimaryKey => nameof(LaunchConditionRow.Condition);

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // [ProductName] in the description is formatted text that the installer fills in at run
        // time.
        Rows.Add(new LaunchConditionRow()
        {
            Condition = "NOT PELBETOR_DOWNGRADE_DETECTED",
            Description = "A newer version of [ProductName] is already installed."
        });

    }

}
