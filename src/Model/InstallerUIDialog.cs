using PelbeTor.Cli.Model.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// Dialog element settings; defaults give a centered 370 by 270 modal dialog.
    /// </summary>
    public class InstallerUIDialog : IValidatableObject
    {
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Always succeeds; the Required Name is checked by attribute validation.
            return [];
        }

        /// <summary>
        /// Must be unique across all resolved dialogs, as InstallerProject checks.
        /// </summary>
        [Required]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Percentage of screen to center dialog horizontally.
        /// </summary>
        public int HCentering { get; set; } = 50;
        
        /// <summary>
        /// Percentage of screen to vertically center dialog.
        /// </summary>
        public int VCentering { get; set; } = 50;

        /// <summary>
        /// Dialog width.
        /// </summary>
        public int Width { get; set; } = 370;

        /// <summary>
        /// Dialog height.
        /// </summary>
        public int Height { get; set; } = 270;

        /// <summary>
        /// Attributes of the dialog. 
        /// </summary>
        public DialogAttributes[] Attributes { get; set; } = [DialogAttributes.Visible, DialogAttributes.Modal, DialogAttributes.Minimize];

        /// <summary>
        /// Title of dialog.
        /// </summary>
        public string Title { get; set; } = "[ProductName] Setup";

        /// <summary>
        /// Focused control by default in the dialog.
        /// </summary>
        public string FirstControl { get; set; } = string.Empty;

        /// <summary>
        /// Default Mouse/Enter/Keyboard behavior control to set in the dialog.
        /// </summary>
        public string DefaultControl { get; set; } = string.Empty;

        /// <summary>
        /// Cancel Mouse/Enter/Keyboard behavior control to set in the dialog.
        /// </summary>
        public string CancelControl { get; set; } = string.Empty;
    }
}
