/*
 * Defines the Line control type. Its attribute list defaults to Visible alone and can be replaced
 * through the setter.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUILineControl : InstallerUIControl<UIControlAttributes>
    {
        public override string Type => "Line";
        public override IEnumerable<UIControlAttributes> Attributes { get; set; } = [UIControlAttributes.Visible];
    }
}
