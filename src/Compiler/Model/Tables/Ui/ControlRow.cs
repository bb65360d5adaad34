/*
 * One Control table row. NextControl holds the raw name from the project, and Control_Next is the
 * linked row that ControlTable.Load resolves within the same dialog. ToString writes only
 * Control_Next's name, so a link that was never resolved prints as an empty column.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlRow
{
    public DialogRow Dialog_ { get; set; } = new();
    public string Control { get; set; } = string.Empty;
    public string Type { get; set; } = string.Empty;
    public int X { get; set; }
    public int Y { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public int Attributes { get; set; }
    public string Property { get; set; } = string.Empty;
    public string Text { get; set; } = string.Empty;
    public string Help { get; set; } = string.Empty;

    public ControlRow Control_Next { get; set; }
    public string NextControl { get; set; }

    public override string ToString() => $"{Dialog_.Dialog}\t{Control}\t{Type}\t{X}\t{Y}\t{Width}\t{Height}\t{Attributes}\t{Property}\t{Text}\t{Control_Next?.Control}\t{Help}";
}
