namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <summary>
/// Windows Installer column types of an .idt header: s string, l localizable string, i integer;
/// upper case allows null; the digits give the string length or the integer bytes.
/// </summary>
internal static class ColumnType
{
    public const string I2 = "I2";
    public const string L255 = "L255";
    public const string L64 = "L64";
    public const string S20 = "S20";
    public const string S255 = "S255";
    public const string S32 = "S32";
    public const string S38 = "S38";
    public const string S64 = "S64";
    public const string S72 = "S72";
    public const string i2 = "i2";
    public const string i4 = "i4";
    public const string l128 = "l128";
    public const string l255 = "l255";
    public const string l96 = "l96";
    public const string s128 = "s128";
    public const string s255 = "s255";
    public const string s38 = "s38";
    public const string s72 = "s72";
    public const string s96 = "s96";
}
