/*
 * Defines the ProgressBar control type. Its attributes default to Visible and Progress95, and the
 * base class ORs them into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIProgressBarControl : InstallerUIControl<UIProgressBarAttributes>
    {
        public override string Type => "ProgressBar";

        public override IEnumerable<UIProgressBarAttributes> Attributes { get; set; } = [UIProgressBarAttributes.Visible, UIProgressBarAttributes.Progress95];
    }
}
