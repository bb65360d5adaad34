/*
 * One Dialog table row. The Control* strings hold names taken from the project, and the Control_*
 * properties hold the rows that ControlTable.Load links to them. ToString prints only the linked
 * rows' names, so before linking, or when a name has no match, those columns are empty.
 */
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class DialogRow
{
    public string Dialog { get; set; } = string.Empty;
    public int HCentering { get; set; }
    public int VCentering { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public int Attributes { get; set; }
    public string Title { get; set; } = string.Empty;

    public string ControlFirst { get; set; } = string.Empty;
    public string  ControlDefault { get; set; } = string.Empty;
    public string ControlCancel { get; set; } = string.Empty;

    public ControlRow Control_First { get; set; }
    public ControlRow Control_Default { get; set; }
    public ControlRow Control_Cancel { get; set; }

    public override string ToString() => $"{Dialog}\t{HCentering}\t{VCentering}\t{Width}\t{Height}\t{Attributes}\t{Title}\t{Control_First?.Control}\t{Control_Default?.Control}\t{Control_Cancel?.Control}";
}
