/*
 * Holds a control event with its argument and a condition that defaults to "1"; all three are
 * marked required.
 */
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIControlEvent
    {
        [Required]
        public string Event { get; set; } = string.Empty;

        [Required]
        public string Argument { get; set; } = string.Empty;

        [Required]
        public string Condition { get; set; } = "1";
    }
}
