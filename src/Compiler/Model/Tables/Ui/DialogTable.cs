/*
 * Creates one Dialog row for each resolved dialog, copying its size, centering and title plus a
 * single attribute value built by Combine. A null dialog list adds nothing.
 */
using PelbeTor.Cli.Model.Interfaces;
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class DialogTable : BaseTable<DialogRow>
{
    internal override string TableName => "Dialog";
    internal override string TablePrimaryKey => "Dialog";
    internal override string[] ColumnNames => ["Dialog", "HCentering", "VCentering", "Width", "Height", "Attributes", "Title", "Control_First", "Control_Default", "Control_Cancel"];
    /// <summary>
    /// Control_First is declared non-nullable (lowercase s50), while the default and cancel columns
    /// are nullable (uppercase S50).
    /// </summary>
    internal override string[] ColumnTypes => ["s72", "i2", "i2", "i2", "i2", "I4", "L128", "s50", "S50", "S50"];

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        foreach (var dialog in project.ResolvedDialogs ?? [])
        {
            // Only control names are stored here, and ControlTable.Load later resolves them to
            // ControlRow objects, so this table has to load first.
            database.DialogTable.Rows.Add
            (
                new DialogRow()
                {
                    Dialog = dialog.Dialog.Name,
                    HCentering = dialog.Dialog.HCentering,
                    VCentering = dialog.Dialog.VCentering,
                    Width = dialog.Dialog.Width,
                    Height = dialog.Dialog.Height,
                    Attributes = dialog.Dialog.Attributes.Combine(),
                    Title = dialog.Dialog.Title,
                    ControlFirst = dialog.Dialog.FirstControl,
                    ControlDefault = dialog.Dialog.DefaultControl,
                    ControlCancel = dialog.Dialog.CancelControl
                }
            );
        }
    }
}
