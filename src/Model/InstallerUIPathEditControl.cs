/*
 * Defines the PathEdit control type. Its attributes default to Visible, Enabled and Indirect, and
 * the base class ORs them into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIPathEditControl : InstallerUIControl<UIPathEditControlAttributes>
    {
        public override string Type => "PathEdit";

        public override IEnumerable<UIPathEditControlAttributes> Attributes { get; set; } = [UIPathEditControlAttributes.Visible, UIPathEditControlAttributes.Enabled, UIPathEditControlAttributes.Indirect];
    }
}
