namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <summary>
/// Names of the installer database tables that the table classes read through nameof.
/// </summary>
internal enum TableName
{
    Extension,
    Feature,
    FeatureComponents,
    File,
    Icon,
    IniFile,
    IniLocator,
    LaunchCondition,
    Media,
    ProgId,
}
