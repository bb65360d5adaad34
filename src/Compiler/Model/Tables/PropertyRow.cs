/*
 * Holds one property name and value pair; ToString writes them tab-separated in column order.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/property-table"/>
internal class PropertyRow
{
    public string Property { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;

    public override string? ToString()
        => Property + "\t" + Value;
}
