/*
 * Defines the DirectoryCombo control type. Its default attributes are five flags, Visible,
 * Enabled, Indirect, FixedVolume and RemoteVolume, which the base class combines by bitwise OR
 * into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIDirectoryComboControl : InstallerUIControl<UIDirectoryComboAttributes>
    {
        public override string Type => "DirectoryCombo";

        public override IEnumerable<UIDirectoryComboAttributes> Attributes { get; set; } = [UIDirectoryComboAttributes.Visible, UIDirectoryComboAttributes.Enabled, UIDirectoryComboAttributes.Indirect, UIDirectoryComboAttributes.FixedVolume, UIDirectoryComboAttributes.RemoteVolume];
    }
}
