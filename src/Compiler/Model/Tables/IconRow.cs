/*
 * Holds one icon: the name used in the table and the source file path that is copied on export.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class IconRow
{
    public string Name { get; set; } = string.Empty;
    public string FullPath { get; set; } = string.Empty;
    public string Data { get; set; } = string.Empty;
}
