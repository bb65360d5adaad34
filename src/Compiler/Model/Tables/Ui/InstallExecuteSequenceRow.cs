/*
 * One InstallExecuteSequence row, which ToString writes as action, condition and sequence number,
 * tab-separated, in column order.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class InstallExecuteSequenceRow
{
    public string Action { get; set; } = string.Empty;
    public string Condition { get; set; } = string.Empty;
    public int Sequence { get; set; }

    public override string ToString() => $"{Action}\t{Condition}\t{Sequence}";
}
