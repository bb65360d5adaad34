/*
 * Describes the installer's Signature table: SignatureRow holds one row's values, and
 * SignatureTable supplies the table name, column names, column type codes and primary key that go
 * with them.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class SignatureRow
{
    public string Signature { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string MinVersion { get; set; } = string.Empty;
    public string MaxVersion { get; set; } = string.Empty;
    public int MinSize { get; set; }
    public int MaxSize { get; set; }
    public int MinDate { get; set; }
    public int MaxDate { get; set; }
    public string Languages { get; set; } = string.Empty;

    public override string ToString()
    {
        // Writes all nine values tab-separated in ColumnNames order, so a row's fields line up
        // with the declared columns.
        return $"{Signature}\t{FileName}\t{MinVersion}\t{MaxVersion}\t{MinSize}\t{MaxSize}\t{MinDate}\t{MaxDate}\t{Languages}";
    }
}

internal class SignatureTable : BaseTable<SignatureRow>
{
    internal override string TableName => "Signature";

    internal override string[] ColumnNames =>
    [
        "Signature",
        "FileName",
        "MinVersion",
        "MaxVersion",
        "MinSize",
        "MaxSize",
        "MinDate",
        "MaxDate",
        "Languages"
    ];

    internal override string[] ColumnTypes =>
    [
        "s72",
        "s255",
        "S20",
        "S20",
        "I4",
        "I4",
        "I4",
        "I4",
        "S255"
    ];

    internal override string TablePrimaryKey => "Signature";

    internal override void Load(InstallerProject project, MsiDatabase database)
    {
    }
}
