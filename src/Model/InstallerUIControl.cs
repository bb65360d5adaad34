using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// Common base for dialog controls; TAttributes is an enum of flag bits combined into
    /// IntAttributes.
    /// </summary>
    public abstract class InstallerUIControl<TAttributes> : Interfaces.IInstallerUIControl, IValidatableObject where TAttributes : Enum
    {
        public abstract string Type { get; }

        /// <summary>
        /// Element name in WiX XML.
        /// </summary>
        [Required]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// X coordinate of control.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Y coordinate of control
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Width of control.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Height of control.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// String representation of attributes of the control.
        /// </summary>
        public abstract IEnumerable<TAttributes> Attributes { get; set; }

        /// <summary>
        /// String representation of attributes of the control.
        /// </summary>
        public virtual int IntAttributes => CombineAttributes(Attributes);

        /// <summary>
        /// Defined properties associated with this control.
        /// </summary>
        [RegularExpression(@"^[A-Za-z_][A-Za-z0-9_]*$", ErrorMessage = "The property name should contain only letters and numbers, and cannot start with number.")]
        public string Property { get; set; } = string.Empty;

        /// <summary>
        /// Text to show in this control.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// Name of control to switch focus to when this one sets focus.
        /// </summary>
        public string? NextControl { get; set; }

        /// <summary>
        /// List of conditions specified for this control.
        /// </summary>
        public List<InstallerUIControlCondition> Conditions { get; set; } = [];

        /// <summary>
        /// A collection of events to raise if this condition is hit.
        /// </summary>
        public List<InstallerUIControlEvent> Events { get; set; } = [];

        /// <summary>
        /// A collection of associations between event and attributes set on this control.
        /// </summary>
        public List<InstallerUIControlEventMapping> EventMappings { get; set; } = [];

        /// <summary>
        /// Message to display when hovering over the control.
        /// </summary>
        public string Help { get; set; } = string.Empty;
        /// <summary>
        /// Always succeeds; cross-control checks are done by InstallerProject.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// ORs the flag values together, so a repeated attribute is harmless and an empty list
        /// gives 0. Example: flags 1 and 2 combine to 3.
        /// </summary>
        private static int CombineAttributes(IEnumerable<TAttributes> attributes)
        {
            int result = 0;
            
            foreach (var attribute in attributes)
            {
                // Convert.ToInt32 throws OverflowException for an enum value outside the int
                // range.
                result |= Convert.ToInt32(attribute);
            }

            return result;
        }
    }
}
