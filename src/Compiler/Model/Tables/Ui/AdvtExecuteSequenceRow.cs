/*
 * Holds one AdvtExecuteSequence row (action, optional condition and sequence number) and writes it
 * tab-separated in that order.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class AdvtExecuteSequenceRow
{
    public string Action { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;
    public int Sequence { get; set; }

    public override string ToString()
    {
        return $"{Action}\t{Condition}\t{Sequence}";
    }
}
