/*
 * Holds one Extension table row. The component, ProgId and feature references are whole row
 * objects rather than key strings, so the exported values follow those rows.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Extensions;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class ExtensionRow
{
    /// <summary>
    /// Extension possibly excluding the dot. E.g. dvproj, .dvproj, etc.
    /// </summary>
    public string Extension { get; set; } = string.Empty;
    public ComponentRow Component_ { get; set; } = new();
    public ProgIdRow ProgId_ { get; set; } = new();
    public string MIME_ { get; set; } = string.Empty;
    public FeatureRow Feature_ { get; set; } = new();

    /// <summary>
    /// Writes the five columns tab-separated, in the same order as ExtensionTable.ColumnNames.
    /// </summary>
    public override string? ToString()
        => $"{Extension}\t{Component_?.Component}\t{ProgId_?.ProgId}\t{MIME_}\t{Feature_.Feature}";
}
