/*
 * Pairs a required action with a required condition that defaults to "1".
 */
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIControlCondition
    {
        [Required]
        public string Action { get; set; } = string.Empty;

        [Required]
        public string Condition { get; set; } = "1";
    }
}
