/*
 * Row kinds for an INI locator, implicitly numbered 0 to 2: Directory, FileName, RawValue.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum IniLocatorRowType
{
    Directory,
    FileName,
    RawValue,
}
