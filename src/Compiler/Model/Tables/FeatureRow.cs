/*
 * Holds one Feature table row. Level defaults to 1, and the parent feature and directory are
 * optional row references that export as empty fields when null.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class FeatureRow
{
    [Key]
    public string Feature { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public int Level { get; set; } = 1;
    public FeatureRow? Feature_Parent { get; set; }
    public int Display { get; set; }
    public DirectoryRow? Directory_ { get; set; }
    public int Attributes { get; set; }

    /// <summary>
    /// Matches FeatureTable.ColumnNames, which puts the parent feature second rather than in
    /// property order.
    /// </summary>
    public override string? ToString()
        => $"{Feature}\t{Feature_Parent?.Feature}\t{Title}\t{Description}\t{Display}\t{Level}\t{Directory_?.Directory}\t{Attributes}";

}
