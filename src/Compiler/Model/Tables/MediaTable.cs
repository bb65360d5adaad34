/*
 * Defines the Media table and adds its single disk row, which points at a cabinet named Media1.cab
 * embedded in the package.
 */
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class MediaTable : BaseTable<MediaRow>
{
    internal override string TableName => nameof(Tables.TableName.Media);
    internal override string TablePrimaryKey => nameof(MediaRow.DiskId);
    internal override string[] ColumnNames =>
    [
        nameof(MediaRow.DiskId),
        nameof(MediaRow.LastSequence),
        nameof(MediaRow.DiskPrompt),
        nameof(MediaRow.Cabinet),
        nameof(MediaRow.VolumeLabel),
        nameof(MediaRow.Source)
    ];
    internal override string[] ColumnTypes => [ ColumnType.i2, ColumnType.i4, ColumnType.L64, ColumnType.S255, ColumnType.S32, ColumnType.S72 ];

    internal override void Load(InstallerProject project, MsiDatabase database)
    {

        // LastSequence takes the file count at load time, so FileTable must already hold its rows.
        // SetSequences later overwrites this value.
        database.MediaTable.Rows.Add(new MediaRow()
        {
            DiskId = 1,
            LastSequence = database.FileTable.Rows.Count,
            Cabinet = "#Media1.cab"
        });

    }
}
