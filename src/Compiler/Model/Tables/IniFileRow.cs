namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class IniFileRow
{
    public string IniFile { get; set; } = string.Empty;
    public string FileName { get; set; } = string.Empty;
    public string DirProperty { get; set; } = string.Empty;
    public string Section { get; set; } = string.Empty;
    public string Key { get; set; } = string.Empty;
    public string Value { get; set; } = string.Empty;

    /// <summary>
    /// The Action column specifies what the standard action should do with the line of the INI file.
    /// </summary>
    /// https://learn.microsoft.com/en-us/windows/win32/msi/inifile-table
    /// https://learn.microsoft.com/en-us/windows/win32/msi/writeinivalues-standard-action
    public int Action { get; set; }

    public ComponentRow Component_ { get; set; } = new();

    public override string? ToString()
        => $"{IniFile}\t{FileName}\t{DirProperty}\t{Section}\t{Key}\t{Value}\t{Action}\t{Component_.Component}";
}
