namespace PelbeTor.Cli.Model.Enums;

/// <summary>
/// BiDi is the combined value 128|512|256, so setting it also turns on bits that have no name here.
/// </summary>
[Flags]
public enum DialogAttributes
{
    Visible = 1,    // dialog is initially visible
    Modal = 2,      // dialog is a modal dialog
    /// <summary>
    /// Modal and Minimize must not be combined.
    /// </summary>
    Minimize = 4,   // dialog has a minimize button (must NOT be set if modal is)
    SysModal = 8,   // dialog invokes the sytem modal MessageBox
    KeepModeless = 16,  // control to prevent a modeless dialog from terminating when the Next button is pressed
    TrackDiskSpace = 32,    // dialog will track space requirements based on its selected directory
    UseCustomPalette = 64,  // dialog uses a custom palette specified with the child control type msidbControlTypePalette
    RTLRO = 128,    // dialog layout is right-to-left
    LeftScroll = 512,   // dialog text is left scrolled
    BiDi = 896,     // RTLRO | LeftScroll
    Error = 65536,  // error dialog (warning icon shown)
}
