/*
 * Holds a launch condition and the message shown when it is false; ToString writes both
 * tab-separated.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

/// <summary>
/// https://learn.microsoft.com/en-us/windows/win32/msi/launchcondition-table
/// </summary>
internal class LaunchConditionRow
{
    public string Condition { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;

    public override string? ToString()
        => Condition + "\t" + Description;
}
