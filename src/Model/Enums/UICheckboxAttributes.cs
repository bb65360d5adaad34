namespace PelbeTor.Cli.Model.Enums;

/// <summary>
/// Stretched is 0, so it is the state when FixedSize is not set and cannot be tested as a flag.
/// </summary>
[Flags]
public enum UICheckboxAttributes
{
    Visible = 1,
    Sunken = 4,
    Stretched = 0,
    FixedSize = 1048576,

    Enabled = 2,

    // Bit field to specify Indirect property
    Indirect = 8,

    // Bit field to specify property is integer valued
    IntegerControl = 16,
    RTLRO = 32,
    RightAligned = 64,
    PushLike = 131072,
}
