/*
 * Declares an empty ComboBoxTable type that does not derive from BaseTable.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ComboBoxTable
{
}
