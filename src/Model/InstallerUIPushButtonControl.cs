/*
 * Defines the PushButton control type. Its constructor sets defaults of width 56, height 17 and
 * Visible plus Enabled attributes, and any values set in an object initializer replace them
 * afterwards.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIPushButtonControl : InstallerUIControl<UIPushButtonAttributes>
    {
        public override string Type => "PushButton";

        public InstallerUIPushButtonControl()
        {
            Width = 56;
            Height = 17;
            Attributes = [UIPushButtonAttributes.Visible, UIPushButtonAttributes.Enabled];
        }
        
        public override IEnumerable<UIPushButtonAttributes> Attributes { get; set; }
    }
}
