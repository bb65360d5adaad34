/*
 * One EventMapping row, which ToString writes as the dialog and control names, the event, and the
 * control attribute it sets.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class EventMappingRow
{
    public DialogRow Dialog_ { get; set; } = new();
    public ControlRow Control_ { get; set; } = new();
    public string Event { get; set; } = string.Empty;
    public string Attribute { get; set; } = string.Empty;

    public override string ToString() => $"{Dialog_.Dialog}\t{Control_.Control}\t{Event}\t{Attribute}";
}
