namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class MediaRow
{
    public int DiskId { get; set; }

    /// <summary>
    /// Is a 16-bit integer field corresponding to the number of the last file assigned to the disk partition.
    /// </summary>
    /// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/media-table"/>
    public int LastSequence { get; set; }
    public string DiskPrompt { get; set; } = string.Empty;
    public string Cabinet { get; set; } = string.Empty;
    public string VolumeLabel { get; set; } = string.Empty;
    /// <summary>
    /// Empty strings export as empty cells for the nullable columns.
    /// </summary>
    public string Source { get; set; } = string.Empty;

    public override string? ToString()
        => $"{DiskId}\t{LastSequence}\t{DiskPrompt}\t{Cabinet}\t{VolumeLabel}\t{Source}";
}
