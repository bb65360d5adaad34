/*
 * One ControlEvent row that links a control to an event it publishes, and ToString writes the
 * dialog and control names rather than the objects.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlEventRow
{
    public DialogRow Dialog_ { get; set; } = new();
    public ControlRow Control_ { get; set; } = new();
    public string Event { get; set; } = string.Empty;
    public string Argument { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;
    /// <summary>
    /// ControlTable.Load numbers Ordering from 1 for each control.
    /// </summary>
    public int Ordering { get; set; }

    public override string ToString() => $"{Dialog_.Dialog}\t{Control_.Control}\t{Event}\t{Argument}\t{Condition}\t{Ordering}";
}
