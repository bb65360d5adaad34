/*
 * Defines the Edit control type. Its attributes default to Visible and Enabled, and the base class
 * ORs them into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIEditControl : InstallerUIControl<UIEditControlAttributes>
    {
        public override string Type => "Edit";

        public override IEnumerable<UIEditControlAttributes> Attributes { get; set; } = [UIEditControlAttributes.Visible, UIEditControlAttributes.Enabled];
    }
}
