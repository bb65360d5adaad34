namespace PelbeTor.Cli.Model.Enums;

/// <summary>
/// ClientRepeat is FirstSequence|OncePerProcess (768). Always is 0.
/// </summary>
[Flags]
public enum InstallerCustomActionScheduleType
{
    // executes every time the destination control runs
    Always = 0,

    // executes only once during first sequence. Used in partnership with symbolic name "FirstSequence"
    FirstSequence = 256,

    // only first instance of the code sequence running in any process executes. Subsequent instances are ignored, meaning that each process can have its own execution
    OncePerProcess = 512,

    /// <summary>
    /// Both scheduling bits together.
    /// </summary>
    ClientRepeat = 768
}
