/*
 * Windows Installer locator type values: three base types 0–2 and a separate 64-bit value 16.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum RegLocatorType
{
    msidbLocatorTypeDirectory = 0,
    msidbLocatorTypeFileName = 1,
    msidbLocatorTypeRawValue = 2,
    msidbLocatorType64bit = 16,
}
