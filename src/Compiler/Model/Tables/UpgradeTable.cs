/*
 * Builds the Upgrade table from the project's package. Two rows share the package's upgrade code
 * and use the current version as the boundary, so the installer can detect older and newer
 * installed versions and record each in its own property. UpgradeRow formats a row tab-separated
 * in the column order that UpgradeTable declares.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class UpgradeRow
{
    public string UpgradeCode { get; set; } = string.Empty;
    public string VersionMin { get; set; } = string.Empty;
    public string VersionMax { get; set; } = string.Empty;
    public string Language { get; set; } = string.Empty;
    public int Attributes { get; set; }
    public string Remove { get; set; } = string.Empty;
    public string ActionProperty { get; set; } = string.Empty;

    public override string ToString()
    {
        return $"{UpgradeCode}\t{VersionMin}\t{VersionMax}\t{Language}\t{Attributes}\t{Remove}\t{ActionProperty}";
    }
}

internal class UpgradeTable : BaseTable<UpgradeRow>
{
    internal override string TableName => "Upgrade";

    internal override string[] ColumnNames =>
    [
        "UpgradeCode",
        "VersionMin",
        "VersionMax",
        "Language",
        "Attributes",
        "Remove",
        "ActionProperty"
    ];

    internal override string[] ColumnTypes =>
    [
        "s38",
        "S20",
        "S20",
        "S255",
        "i4",
        "S255",
        "s72"
    ];

    /// <summary>
    /// A composite key of five tab-separated columns. The two rows built in Load differ in
    /// VersionMin, VersionMax and Attributes, so their keys never collide.
    /// </summary>
    internal override string TablePrimaryKey =>
        "UpgradeCode\tVersionMin\tVersionMax\tLanguage\tAttributes";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
        // Both rows use the same UpgradeCode and the current version as the boundary: the first
        // has only a maximum and sets PELBETOR_UPGRADE_DETECTED for older versions, the second has
        // only a minimum and sets PELBETOR_DOWNGRADE_DETECTED for newer ones.
        Rows.AddRange([
            new UpgradeRow
            {
                // In the installer's Upgrade attributes, 1 migrates feature states and 2 only
                // detects. Neither value adds the inclusive-bound bits, so an installed copy of
                // exactly this version matches neither row.
                UpgradeCode = project.Package.UpgradeCode.ToMsiGuid(),
                VersionMax = project.Package.Version.ToString(),
                Attributes = 1,
                ActionProperty = "PELBETOR_UPGRADE_DETECTED"
            },
            new UpgradeRow
            {
                UpgradeCode = project.Package.UpgradeCode.ToMsiGuid(),
                VersionMin = project.Package.Version.ToString(),
                Attributes = 2,
                ActionProperty = "PELBETOR_DOWNGRADE_DETECTED"
            }
        ]);
    }
}
