/*
 * Describes the ProgId table, whose exported column names Parent and CLSID differ from the row
 * properties they map to.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class ProgIdTable : BaseTable<ProgIdRow>
{
    internal override string TableName => nameof(Tables.TableName.ProgId);
    internal override string[] ColumnNames =>
    [
        nameof(ProgIdRow.ProgId),
        "Parent",
        "CLSID",
        nameof(ProgIdRow.Description),
        nameof(ProgIdRow.Icon_),
        nameof(ProgIdRow.IconIndex)
    ];

    internal override string[] ColumnTypes => [ ColumnType.s255, ColumnType.S255, ColumnType.S38, ColumnType.L255, ColumnType.S72, ColumnType.I2 ];
    internal override string TablePrimaryKey => nameof(ProgIdRow.ProgId);

    /// <summary>
    /// Load adds no rows, so the table stays empty unless rows come from elsewhere.
    /// </summary>
    internal override void Load(InstallerProject project, MsiDatabase database)
    {

    }

}
