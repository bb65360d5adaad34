/*
 * One ControlCondition row that holds the dialog and control row objects, and ToString writes
 * their names, tab-separated, in column order.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlConditionRow
{
    public DialogRow Dialog_ { get; set; } = new();
    public ControlRow Control_ { get; set; } = new();
    public string Action { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;

    public override string ToString() => $"{Dialog_.Dialog}\t{Control_.Control}\t{Action}\t{Condition}";
}
