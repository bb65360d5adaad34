/*
 * String constants whose values equal their names. The first block matches Windows Installer
 * control event names such as DoAction, EndDialog, AddLocal and CheckTargetPath, which must appear
 * as exact, case-sensitive text in a ControlEvent Event column.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Ui;

internal class ControlEventConstants
{
    public const string ActionData = "ActionData";
    public const string ActionText = "ActionText";
    public const string AddLocal = "AddLocal";
    public const string AddSource = "AddSource";
    public const string CheckExistingTargetPath = "CheckExistingTargetPath";
    public const string CheckTargetPath = "CheckTargetPath";
    public const string DirectoryListNew = "DirectoryListNew";
    public const string DirectoryListOpen = "DirectoryListOpen";
    public const string DirectoryListUp = "DirectoryListUp";
    public const string DoAction = "DoAction";
    public const string EndDialog = "EndDialog";
    public const string Reset = "Reset";

    /// <summary>
    /// A separate group of plain names, kept apart from the event names above.
    /// </summary>
    public const string Back = "Back";
    public const string Cancel = "Cancel";
    public const string Exit = "Exit";
    public const string Enter = "Enter";
    public const string Ignore = "Ignore";
}
