/*
 * Describes one registry entry that either writes a value or, when a property name is given,
 * searches for one.
 */
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model
{
    public class InstallerRegistry : IValidatableObject
    {
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // Exactly one of Value and Property must be non-empty. If both are set, or both are
            // empty, one result is added against both member names.
            results.Assert(
                !string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(Property) ||
                !string.IsNullOrEmpty(Property) && string.IsNullOrEmpty(Value),
                $"A value cannot be specified when a property is associated. A registry entry with a property specified represents a search operation.",
                nameof(Property), nameof(Value));

            return results;
        }

        public InstallerRegistryRootType Root { get; set; } = InstallerRegistryRootType.CurrentUserOrLocalMachine;

        public string Key { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        /// <summary>
        /// For example, "INSTALLDIR_2" passes and "2DIR" or "my-prop" fails; the attribute does not
        /// check an empty string.
        /// </summary>
        [RegularExpression("^[A-Za-z_][A-Za-z0-9_]*$", ErrorMessage = "The property name should contain only letters and numbers, and cannot start with number.")]
        public string Property { get; set; } = string.Empty;
    }
}
