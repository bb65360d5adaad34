/*
 * Gives the required source of one dialog entry in a project.
 */
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    public class InstallerUIDialogSource
    {
        [Required]
        public string Source { get; set; } = string.Empty;
    }
}
