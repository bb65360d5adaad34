using PelbeTor.Cli.Compiler.Model.Tables.Enums;

namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <summary>
/// Name of key is used by the installer to identify the file. There should only be one File table row for each filename.
/// </summary>
internal class FileRow
{
    /// <summary>
    /// Name of key is used by the installer to identify the file. There should only be one File table row for each filename.
    /// </summary>
    public string File { get; init; } = string.Empty;
    public ComponentRow? Component_ { get; set; }
    public string FileName { get; set; } = string.Empty;

    /// <summary>
    /// The FileSize column is an integer field that ranges from 0 to 2 GB.
    /// If the file is longer than 2 GB, set this to 0; MSI sees the difference between the two and figures it out.
    /// </summary>
    /// <see href="https://learn.microsoft.com/en-us/windows/win32/msi/file-table"/>
    public long FileSize { get; init; }
    /// <summary>
    /// Version from version resource (16 chars max). Formatted as x[x[x[x]]].y[y[y[y[y]]]] for file versioning and x[x[x[x]]].y[y[y[y]]] for application versioning
    /// </summary>
    public string Version { get; init; } = string.Empty;

    public int Language { get; init; }

    public string Attributes{ get; init; } = string.Empty;

    /// <summary>
    /// References the LastSequence field from the Media table.
    /// </summary>
    public int Sequence { get; set; } = 1;


    /// <summary>
    /// Full path to the file
    /// </summary>
    internal string FullPath { get; set; } = string.Empty;

    /// <summary>
    /// Original filename (not necessarily the same as FileName)
    /// </summary>
    internal string OriginalFilename { get; set; } = string.Empty;
    /// <summary>
    /// Set equal to FileName when the row is created.
    /// </summary>
    internal string TargetPath { get; set; } = string.Empty;

    public override string? ToString()
        => $"{File}\t{Component_?.Component}\t{FileName}\t{FileSize}\t{Version}\t{Language}\t{Attributes}\t{Sequence}";
}
