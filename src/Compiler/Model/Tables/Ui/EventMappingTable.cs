/*
 * Builds one EventMapping row for each event mapping on each control of every resolved dialog.
 */
using System.Linq;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class EventMappingTable : BaseTable<EventMappingRow>
{
    internal override string TableName => "EventMapping";
    internal override string[] ColumnNames => ["Dialog_", "Control_", "Event", "Attribute"];
    internal override string[] ColumnTypes => ["s72", "s50", "s50", "s50"];
    internal override string TablePrimaryKey => "Dialog_\tControl_\tEvent";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        foreach (var dialog in project.ResolvedDialogs)
        {
            if (dialog.Controls.Any(x => x.EventMappings.Count > 0))
            {
                foreach (var control in dialog.Controls.Where(x => x.EventMappings.Count > 0))
                {
                    foreach (var eventMapping in control.EventMappings)
                    {
                        // New DialogRow and ControlRow stubs that carry only the names are used
                        // here instead of the shared rows from DialogTable and ControlTable.
                        // ToString reads only those names, so the output is the same, and this
                        // table does not depend on load order.
                        Rows.Add
                        (
                            new EventMappingRow()
                            {
                                Dialog_ = new DialogRow() { Dialog = dialog.Dialog.Name },
                                Control_ = new ControlRow() { Control = control.Name },
                                Event = eventMapping.Event,
                                Attribute = eventMapping.Attribute
                            }
                        );
                    }
                }
            }
        }
    }
}
