namespace PelbeTor.Cli.Model.Enums;

/// <summary>
/// Immediate is 0, so it cannot be tested with HasFlag; a value with none of the other bits is
/// Immediate. Rollback, Commit and NoImpersonate are set on top of InScript.
/// </summary>
[Flags]
public enum InstallerCustomActionExecutionContextType
{
    Immediate = 0,

    InScript = 1024,

    // executed when the server rolls back a failed execution
    Rollback = 256,

    // committed after execution during which the record was added
    Commit = 512,

    // custom action runs in context of service with permissions invalid for impersonation
    NoImpersonate = 2048,

    // executable/ DLL to be run will support the Terminal Services environment and will support installation from a client requested through a Terminal Server Session
    TSAware = 16384
}
