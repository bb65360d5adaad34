/*
 * Builds one CheckBox row for each checkbox control across all resolved dialogs. Each row pairs
 * the control's property with the value that property gets when the box is checked.
 */
using System.Linq;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Interfaces;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class CheckBoxTable : BaseTable<CheckBoxRow>
{
    internal override string TableName => "CheckBox";
    internal override string[] ColumnNames => ["Property", "Value"];
    internal override string[] ColumnTypes => ["s72", "S64"];
    internal override string TablePrimaryKey => "Property";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // Controls are picked by their Type string, and Cast throws if a control typed "CheckBox"
        // is not an InstallerUICheckboxControl.
        foreach (var control in project.ResolvedDialogs
            .SelectMany(x => x.Controls)
            .Where(x => x.Type == "CheckBox")
            .Cast<InstallerUICheckboxControl>())
        {
            Rows.Add
            (
                new CheckBoxRow()
                {
                    Property = control.Property,
                    Value = control.CheckedValue
                }
            );
        }
    }
}
