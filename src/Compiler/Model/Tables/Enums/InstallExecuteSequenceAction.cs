namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

/// <summary>
/// Standard actions that tables schedule in the InstallExecuteSequence by name.
/// </summary>
internal enum InstallExecuteSequenceAction
{
    RemoveIniValues,
    WriteIniValues,
}
