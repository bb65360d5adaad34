/*
 * Defines the DirectoryList control type. Its default attributes are four flags, Sunken, Visible,
 * Enabled and Indirect, which the base class ORs together into IntAttributes.
 */
using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIDirectoryListControl : InstallerUIControl<UIDirectoryListControlAttributes>
    {
        public override string Type => "DirectoryList";

        public override IEnumerable<UIDirectoryListControlAttributes> Attributes { get; set; } = [UIDirectoryListControlAttributes.Sunken, UIDirectoryListControlAttributes.Visible, UIDirectoryListControlAttributes.Enabled, UIDirectoryListControlAttributes.Indirect];
    }
}
