namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class IniLocatorRow
{
    public SignatureRow Signature_ { get; set; } = new();
    public string FileName { get; set; } = string.Empty;
    public string Section { get; set; } = string.Empty;
    public string Key { get; set; } = string.Empty;

    /// <summary>
    /// The field in the INI value to read. 1 for the first.
    /// If 0 or omitted, the whole value is read.
    /// </summary>
    public int? Field { get; set; }

    /// <summary>
    /// The type of the search: directory, file name or raw value.
    /// </summary>
    public int? Type { get; set; }

    public override string? ToString()
       => $"{Signature_.Signature}\t{FileName}\t{Section}\t{Key}\t{Field}\t{Type}";
}
