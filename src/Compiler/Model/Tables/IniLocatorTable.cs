/*
 * Describes the IniLocator table layout. Its rows come from IniFileTable for INI entries read back
 * during upgrades, keyed by signature.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <seealso href="https://learn.microsoft.com/en-us/windows/win32/msi/ini-inifile-inilocator-usage"/>
internal class IniLocatorTable : BaseTable<IniLocatorRow>
{
    internal override string TableName => nameof(Tables.TableName.IniLocator);
    internal override string[] ColumnNames =>
    [
        nameof(IniLocatorRow.Signature_),
        nameof(IniLocatorRow.FileName),
        nameof(IniLocatorRow.Section),
        nameof(IniLocatorRow.Key),
        nameof(IniLocatorRow.Field),
        nameof(IniLocatorRow.Type)
    ];
    /// <summary>
    /// Field and Type are nullable short integer columns; the other columns are required strings.
    /// </summary>
    internal override string[] ColumnTypes => [ ColumnType.s72, ColumnType.s255, ColumnType.s96, ColumnType.s128, ColumnType.I2, ColumnType.I2 ];
    internal override string TablePrimaryKey => nameof(IniLocatorRow.Signature_);

}
