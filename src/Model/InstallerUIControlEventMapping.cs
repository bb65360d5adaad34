/*
 * Maps an event name to a control attribute name; both members are marked required.
 */
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIControlEventMapping
    {
        [Required]
        public string Event { get; set; } = string.Empty;

        [Required]
        public string Attribute { get; set; } = string.Empty;
    }
}
