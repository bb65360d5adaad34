/*
 * Defines the Bitmap control type; its settable attribute list starts with only Visible, which the
 * base class turns into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIBitmapControl : InstallerUIControl<UIBitmapControlAttributes>
    {
        public override string Type => "Bitmap";

        public override IEnumerable<UIBitmapControlAttributes> Attributes { get; set; } = [UIBitmapControlAttributes.Visible];
    }
}
