/*
 * One CheckBox table row, which ToString writes as Property and Value separated by a tab in column
 * order.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class CheckBoxRow
{
    public string Property { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;

    public override string ToString() => $"{Property}\t{Value}";
}
