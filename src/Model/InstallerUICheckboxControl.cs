/*
 * Defines the CheckBox control type. CheckedValue defaults to "1", and the attribute list starts
 * as Visible, Stretched and Enabled, which the base class ORs into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUICheckboxControl : InstallerUIControl<UICheckboxAttributes>
    {
        public override string Type => "CheckBox";
        public string CheckedValue { get; set; } = "1";
        public override IEnumerable<UICheckboxAttributes> Attributes { get; set; } = [UICheckboxAttributes.Visible, UICheckboxAttributes.Stretched, UICheckboxAttributes.Enabled];
    }
}
