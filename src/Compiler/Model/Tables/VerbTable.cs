/*
 * Describes the Verb table, which attaches shell verbs with command and argument text to file
 * extensions. VerbTable declares its columns, types and the key made of Extension_ plus Verb.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class VerbRow
{
    /// <summary>
    /// Holds the whole ExtensionRow, but ToString writes only its Extension value, which fills the
    /// Extension_ key column.
    /// </summary>
    public ExtensionRow Extension_ { get; set; } = new();
    public string Verb { get; set; } = string.Empty;
    public int Sequence { get; set; }
    public string Command { get; set; } = string.Empty;
    public string Argument { get; set; } = string.Empty;

    public override string ToString()
    {
        return $"{Extension_.Extension}\t{Verb}\t{Sequence}\t{Command}\t{Argument}";
    }
}

internal class VerbTable : BaseTable<VerbRow>
{
    internal override string TableName => "Verb";

    internal override string[] ColumnNames =>
    [
        "Extension_",
        "Verb",
        "Sequence",
        "Command",
        "Argument"
    ];

    internal override string[] ColumnTypes =>
    [
        "s255",
        "s32",
        "I2",
        "L255",
        "L255"
    ];

    internal override string TablePrimaryKey =>
        "Extension_\tVerb";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
    }
}
