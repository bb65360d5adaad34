/*
 * Declares an empty ComboBoxRow type with no columns or members.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ComboBoxRow
{
}
