using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

public class InstallerUITextControl : InstallerUIControl<UITextControlAttributes>
{
    public override string Type => "Text";

    /// <summary>
    /// NoPrefix makes an ampersand show as itself instead of marking an access key, and Transparent
    /// lets the dialog background show through.
    /// </summary>
    public override IEnumerable<UITextControlAttributes> Attributes { get; set; } =
    [
        UITextControlAttributes.Visible,
        UITextControlAttributes.Enabled,
        UITextControlAttributes.NoPrefix,
        UITextControlAttributes.Transparent
    ];
}
