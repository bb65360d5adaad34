/*
 * Defines the Icon control type. Its attributes default to Visible, FixedSize and IconSize32, and
 * the base class ORs them into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIIconControl : InstallerUIControl<UIControlIconAttributes>
    {
        public override string Type => "Icon";
        public override IEnumerable<UIControlIconAttributes> Attributes { get; set; } = [UIControlIconAttributes.Visible, UIControlIconAttributes.FixedSize, UIControlIconAttributes.IconSize32];
    }
}
