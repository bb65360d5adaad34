using PelbeTor.Cli.Model.Enums;
using PelbeTor.Cli.Model.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// One custom dialog: its dialog element plus its controls, with names checked across dialogs
    /// by InstallerProject.
    /// </summary>
    public class InstallerUI : IValidatableObject
    {
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Always succeeds; duplicate and nextControl checks live in InstallerProject.Validate.
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Associated dialog element in the controls.wxs file.
        /// </summary>
        public InstallerUIDialog Dialog { get; set; } = new();
        
        /// <summary>
        /// A list of UI controls associated with this dialog, and its mapping to controls.wxs values.
        /// </summary>
        public List<IInstallerUIControl> Controls { get; set; } = [];
        
        /// <summary>
        /// Original path of the XAML file when loaded.
        /// </summary>
        internal string OriginalPath { get; set; } = string.Empty;
    }
}
