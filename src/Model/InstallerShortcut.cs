using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// A shortcut to an installed file or, when no target directory is given, to an absolute URI.
    /// </summary>
    public class InstallerShortcut : IValidatableObject
    {
        /// <summary>
        /// Null means no symbolic directory; any other value must be one of
        /// InstallerFile.SymbolicDirectories.
        /// </summary>
        public string? TargetDirectory { get; set; }
        public InstallerShortcutShowMode? ShowMode { get; set; }
        internal bool IsUri => string.IsNullOrWhiteSpace(TargetDirectory) && Uri.TryCreate(Target, UriKind.Absolute, out _);

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> validationResults = [];

            // The second clause repeats the null test; the rule is null or a listed symbolic
            // directory, with case sensitivity set by that collection.
            validationResults.Assert(
                TargetDirectory is null || (TargetDirectory is not null && InstallerFile.SymbolicDirectories.Contains(TargetDirectory)),
                $"The 'targetDirectory' specified is invalid: '{(validationContext.ObjectInstance as InstallerShortcut)?.TargetDirectory}'. Please specify a valid option. Valid options are: {string.Join(", ", InstallerFile.SymbolicDirectories)}",
                nameof(TargetDirectory));

            // The icon path gets the same shared check used wherever IconSource appears.
            validationResults.ValidateIconSource(IconSource);
            
            return validationResults;
        }

        /// <summary>
        /// A directory where a shortcut is created. The 'TargetFolder' or 'StartMenuFolder' symbols are usually used.
        /// </summary>
        [Required]
        public string Directory { get; set; } = @"UserProfile\StartMenuFolder\ProgramMenuFolder";

        /// <summary>
        /// An additional sub folder inside of Directory where the shortcut should be added. Can be empty to indicate
        /// that a top-level directory in Directory is being targeted.
        /// </summary>
        public string DirectorySubFolder { get; set; } = string.Empty;

        /// <summary>
        /// A friendly name of the shortcut to create.
        /// </summary>
        [Required]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The file path of the target, or URI if starting with (http://, https://, etc.). Does not
        /// support resolving external files, files must be built into the shortcut.
        /// Support for registry or link resolution not possible, installed-relative paths not supported.
        /// </summary>
        [Required]
        public string Target { get; set; } = string.Empty;

        /// <summary>
        /// Arguments to follow the target in the shortcut.
        /// </summary>
        public string Arguments { get; set; } = string.Empty;

        /// <summary>
        /// A descriptive tooltip for the shortcut.
        /// </summary>
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// The .ico file that represents the shortcut. Must point to a built-into-the-installer
        /// path. The .ico can be created from .PNG files using an online tool.
        /// </summary>
        internal string Icon { get; set; } = string.Empty;

        /// <summary>
        /// The path to the .ico file that represents the shortcut. Must point to a built-into-the-installer
        /// path. The .ico can be created from .PNG files using an online tool.
        /// </summary>
        public string IconSource { get; set; } = string.Empty;

        /// <summary>
        /// Hotkey to trigger shorcut.
        /// </summary>
        public string HotKey { get; set; } = string.Empty;
    }
}
