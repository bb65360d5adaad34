using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PelbeTor.Cli.Model
{
    /// <summary>
    /// The main model that captures the installer build definition.
    /// </summary>
    public sealed class InstallerProject : IValidatableObject
    {
        /// <summary>
        /// Directory root of the project folder, used to inform additional logic while validating.
        /// </summary>
        internal string ProjectRootDirectory { get => _staticProjectRootDirectory; set => _staticProjectRootDirectory = value; }
        /// <summary>
        /// Workaround. Created to support some validation logic on deserialization
        /// inside the YamlDotNet library. Keeping resource state associated solely 
        /// with an object instance is preferred (<see cref="ProjectRootDirectory"/>).
        /// </summary>
        internal static string StaticProjectRootDirectory => _staticProjectRootDirectory;
        /// <summary>
        /// Backing field shared by every instance: setting ProjectRootDirectory on one project
        /// changes the value seen by all projects and by StaticProjectRootDirectory.
        /// </summary>
        private static string _staticProjectRootDirectory = string.Empty;

        /// <inheritdoc />
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // All checks run and collect their results rather than stopping at the first failure,
            // so one pass reports every problem in the definition.
            List<ValidationResult> validationResults = [];

            //No installable files
            validationResults.Assert(Files.Count > 0, "'Files' property was not specified.", nameof(Files));
            //Need exactly a single files entry with 'InstallFolder' set to true
            validationResults.Assert(Files.Count(x => x.InstallFolder) == 1, $"Exactly one 'Files' entry must be marked as 'InstallFolder: true' and its 'source' must be a directory.", nameof(Files));
            //Make sure there are no duplicate dialog names
            foreach (var duplicateDialog in ResolvedDialogs.GroupBy(x => x.Dialog.Name).Where(x => x.Count() > 1))
            {
                // Dialog names are compared with ordinal, case-sensitive equality, so names
                // differing only in case are not reported as duplicates.
                validationResults.Add(new ValidationResult($"The dialog name '{duplicateDialog.Key}' is duplicated. "));
            }
            //Make sure there are no duplicate INI file target names
            foreach (var duplicateIni in IniFiles.GroupBy(x => x.Filename).Where(x => x.Count() > 1))
            {
                // Grouping is case-sensitive, so two entries whose file names differ only in case
                // both pass this check.
                validationResults.Add(new ValidationResult($"The .ini file name '{duplicateIni.Key}' is duplicated.", [nameof(IniFiles)]));
            }

            //dialogs should not define the same multiple controls
            //dialogs should not define a nextControl relationship if one of the controls is missing
            foreach (var dialog in ResolvedDialogs)
            {
                //Make sure there are no duplicate control names in a dialog
                foreach (var duplicateControl in dialog.Controls.GroupBy(x => x.Name).Where(x => x.Count() > 1))
                {
                    // Reported as "Dialog.Control" so the same control name in different dialogs
                    // stays distinguishable; duplicates are only checked within one dialog.
                    validationResults.Add(new ValidationResult($"The control name '{dialog.Dialog.Name}.{duplicateControl.Key}' is duplicated.", [nameof(Dialogs)]));
                }

                // A control whose nextControl names itself fails the lookup below, because the
                // match excludes the control's own name.
                foreach (var control in dialog.Controls)
                {
                    //only do these checks if a value has been declared
                    if (!string.IsNullOrEmpty(control.NextControl))
                    {
                        //detect if the control with the name specified in 'nextControl' no longer exists
                        if (!dialog.Controls.Any(x => x.Name == control.NextControl && control.Name != x.Name))
                        {
                            // Null or empty nextControl values skip this check, so only declared
                            // targets must exist.
                            validationResults.Add(new ValidationResult($"The nextControl '{control.NextControl}' declared in '{dialog.Dialog.Name}.{control.Name}' does not exist."));
                        }
                    }
                }
            }

            // An empty list means the project passed these cross-entry checks.
            return validationResults;
        }

        /// <summary>
        /// An associated list of environtment arguments to inform build logic.
        /// </summary>
        public List<InstallerArgument> Arguments { get; set; } = [];

        /// <summary>
        /// Gets the optionally-defined MSI package metadata, or an empty package metadata object.
        /// </summary>
        public InstallerPackage Package { get; init; } = new InstallerPackage();

        /// <summary>
        /// An associated list entries in YAML document that point to custom user interfaces.
        /// This value is mutually exclusive with NoUI = true, and cannot be used together.
        /// </summary>
        public List<InstallerUIDialogSource> Dialogs { get; init; } = [];

        /// <summary>
        /// An associated list entries in YAML document that point to custom user interfaces.
        /// This value is mutually exclusive with NoUI = true, and cannot be used together.
        /// </summary>
        internal List<InstallerUI> ResolvedDialogs { get; set; } = [];

        /// <summary>
        /// An associated list of files to bundle during the installation process.
        /// </summary>
        public List<InstallerFile> Files { get; init; } = [];

        /// <summary>
        /// Options for building a service into the package.
        /// </summary>
        public List<InstallerService> Services { get; init; } = [];

        /// <summary>
        /// An associated list of paths and file names that should support localization and have a special UI associated.
        /// </summary>
        public List<InstallerAsset> Assets { get; set; } = [];

        /// <summary>
        /// An associated list of .ini files to inject as part of the installation process.
        /// </summary>
        public List<InstallerIniFile> IniFiles { get; set; } = [];

        /// <summary>
        /// An associated list of environment variables to set as part of the installation process.
        /// </summary>
        public List<InstallerEnvironmentVariable> Environment { get; set; } = [];

        /// <summary>
        /// An associated collection of custom actions to perform the installation and uninstallation process.
        /// </summary>
        public List<InstallerCustomAction> CustomActions { get; set; } = [];

        /// <summary>
        /// An associated list of registry entries to associated with property name. Allows to search for
        /// registry keys and create installation steps associated with them.
        /// Entries with property specified will also be sequenced first so the value is available to subsequent operations.
        /// </summary>
        public List<InstallerRegistry> Registry { get; set; } = [];

        /// <summary>
        /// An associated list of start menu and desktop shortcuts to associated with the installer.
        /// </summary>
        public List<InstallerShortcut> Shortcuts { get; set; } = [];

        /// <summary>
        /// An associated list of file extensions that should be associated with this application.
        /// </summary>
        public List<InstallerFileExtension> Extensions { get; set; } = [];
    }
}
