/*
 * Holds one ProgId row. ToString writes the optional class id as an MSI-form GUID, and a null
 * class id or icon index exports as an empty field.
 */
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class ProgIdRow
{
    public string ProgId { get; set; } = string.Empty;
    public string ProgId_Parent { get; set; } = string.Empty;
    public Guid? Class_ { get; set; }
    public string Description { get; set; } = string.Empty;
    public string Icon_ { get; set; } = string.Empty;
    public int? IconIndex { get; set; }

    public override string? ToString()
        => $"{ProgId}\t{ProgId_Parent}\t{Class_?.ToMsiGuid()}\t{Description}\t{Icon_}\t{IconIndex}";

}
