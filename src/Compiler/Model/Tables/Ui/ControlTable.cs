/*
 * Turns each resolved dialog's controls into Control rows and, in the same pass, writes their
 * condition and event rows into the ControlCondition and ControlEvent tables. A dialog's controls
 * are collected first, then tab-order links and the dialog's first, default and cancel references
 * are resolved by name within that dialog, and only then are the rows added. DialogTable must
 * already be loaded. Duplicate control names and an unresolved first control are logged, but the
 * build goes on.
 */
using System.Linq;
using System.Collections.Generic;
using PelbeTor.Cli.Model.Interfaces;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Extensions;
using System.IO;
using PelbeTor.Cli.Utilities.Output;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlTable : BaseTable<ControlRow>
{
    internal override string TableName => "Control";
    internal override string TablePrimaryKey => "Dialog_\tControl";
    internal override string[] ColumnNames => ["Dialog_", "Control", "Type", "X", "Y", "Width", "Height", "Attributes", "Property", "Text", "Control_Next", "Help"];
    internal override string[] ColumnTypes => ["s72", "s50", "s20", "i2", "i2", "i2", "i2", "I4", "S72", "L0", "S50", "L50"];

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        foreach (var dialog in project.ResolvedDialogs ?? [])
        {
            // First throws if DialogTable has no row with this dialog's name, so DialogTable.Load
            // must run before this.
            var dialogRow = database.DialogTable.Rows.First(x => x.Dialog == dialog.Dialog.Name);
            var dialogControls = new List<ControlRow>();

            foreach (var control in dialog.Controls)
            {
                var newRow = new ControlRow()
                {
                    Dialog_ = dialogRow,
                    Control = control.Name,
                    Type = control.Type,
                    X = control.X,
                    Y = control.Y,
                    Width = control.Width,
                    Height = control.Height,
                    Attributes = control.IntAttributes,
                    Property = control.Property,
                    Text = control.Text,
                    NextControl = control.NextControl,
                    Help = control.Help
                };

                if (control is InstallerUIScrollableTextControl)
                {
                    // For scrollable text, Text is treated as an asset name, and if no asset
                    // matches, the literal Text is kept.
                    var asset = project.Assets.FirstOrDefault(x => x.Name == control.Text);
                    if (asset != null)
                    {
                        // Only exact Environment.NewLine sequences are replaced, so on Windows a
                        // file with bare \n line endings keeps them unchanged.
                        newRow.Text = File.ReadAllText(asset.Source.AddProjectDirectory()).Replace(global::System.Environment.NewLine, "\x0011\x0019");
                    }
                }

                control.Conditions.ForEach
                (x => database.ControlConditionTable.Rows.Add
                    (
                        new ControlConditionRow()
                        {
                            Dialog_ = dialogRow,
                            Control_ = newRow,
                            Action = x.Action,
                            Condition = x.Condition
                        }
                    )
                );

                // The pre-increment restarts numbering at 1 for each control, so three events get
                // Ordering 1, 2 and 3.
                var ordering = 0;
                control.Events.ForEach
                (x => database.ControlEventTable.Rows.Add
                    (
                        new ControlEventRow()
                        {
                            Dialog_ = dialogRow,
                            Control_ = newRow,
                            Event = x.Event,
                            Argument = x.Argument,
                            Condition = x.Condition,
                            Ordering = ++ordering
                        }
                    )
                );

                dialogControls.Add(newRow);
            }

            // Links are resolved only after the whole dialog is built, so a control may name one
            // that comes later. A missing or unmatched name leaves null, and when names are
            // duplicated the first match wins.
            dialogControls.ForEach(x => x.Control_Next = dialogControls.FirstOrDefault(d => d.Control == x.NextControl));
            dialogRow.Control_First = dialogControls.FirstOrDefault(d => d.Control == dialogRow.ControlFirst);
            dialogRow.Control_Default = dialogControls.FirstOrDefault(d => d.Control == dialogRow.ControlDefault);
            dialogRow.Control_Cancel = dialogControls.FirstOrDefault(d => d.Control == dialogRow.ControlCancel);

            database.ControlTable.Rows.AddRange(dialogControls);

            foreach (var duplicate in dialogControls
                                            .GroupBy(x => x.Control)
                                            .Where(g => g.Count() > 1)
                                            .Select(g => g.Key)
                                      )
            {
                Log.Error($"The control name '{duplicate}' is duplicated in '{dialog.Dialog.Name}' dialog. ");
            }

            // Only the first control is checked; an unresolved default or cancel control stays
            // null and prints as an empty column.
            if (dialogRow.Control_First == null)
            {
                Log.Error($"The '{dialogRow.Dialog}' dialog 'controlFirst' is invalid: '{dialogRow.ControlFirst}'.");
            }
        }
    }
}
