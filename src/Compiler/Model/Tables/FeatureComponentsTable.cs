/*
 * Describes the FeatureComponents table layout, whose rows map components to features and are
 * added by other tables while they load.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class FeatureComponentsTable : BaseTable<FeatureComponentsRow>
{
    internal override string TableName => nameof(Tables.TableName.FeatureComponents);
    /// <summary>
    /// Joining both column names with a tab makes the feature and component pair the composite
    /// primary key.
    /// </summary>
    internal override string TablePrimaryKey => nameof(FeatureComponentsRow.Feature_) + "\t" + nameof(FeatureComponentsRow.Component_);
    internal override string[] ColumnNames =>
    [
        nameof(FeatureComponentsRow.Feature_),
        nameof(FeatureComponentsRow.Component_)
    ];

    internal override string[] ColumnTypes => [ ColumnType.s38, ColumnType.s72 ];

}
