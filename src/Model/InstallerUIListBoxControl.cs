/*
 * Defines the ListBox control type. Its attributes default to Sunken, Visible and Enabled, and the
 * base class ORs them into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIListBoxControl : InstallerUIControl<UIListBoxControlAttributes>
    {
        public override string Type => "ListBox";

        public override IEnumerable<UIListBoxControlAttributes> Attributes { get; set; } = [UIListBoxControlAttributes.Sunken, UIListBoxControlAttributes.Visible, UIListBoxControlAttributes.Enabled];
    }
}
