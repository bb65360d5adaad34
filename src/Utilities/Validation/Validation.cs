/*
 * Runs DataAnnotations validation over an object graph and returns every error with a member path
 * such as Items[2].Name. ValidateRecursively validates the object itself, then descends into its
 * non-indexer properties, validating each element of an enumerable property and any other
 * class-typed value in turn. A shared visited set keyed by reference makes each object validated
 * once, so cycles end.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace PelbeTor.Cli.Utilities.Validation;

internal class Validation
{
    public sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static ReferenceEqualityComparer Instance { get; } = new();
        public bool Equals(object? x, object? y) => ReferenceEquals(x, y);
        /// <summary>
        /// RuntimeHelpers.GetHashCode ignores any overridden GetHashCode, which matches the
        /// identity check in Equals.
        /// </summary>
        public int GetHashCode(object? obj) => RuntimeHelpers.GetHashCode(obj!);
    }

    public static IList<ValidationResult> ValidateRecursively(object obj, string path = "", HashSet<object>? visited = null)
    {
        var results = new List<ValidationResult>();
        if (obj == null) return results;

        visited ??= new HashSet<object>(ReferenceEqualityComparer.Instance);
        // Because the check uses reference identity, two equal but distinct objects are both
        // validated.
        if (visited.Contains(obj)) return results;
        visited.Add(obj);

        var context = new ValidationContext(obj);
        var localResults = new List<ValidationResult>();
        // Passing true checks every property attribute, not just Required.
        Validator.TryValidateObject(obj, context, localResults, true);

        foreach (var r in localResults)
        {
            var newMemberNames = r.MemberNames.Any()
                ? r.MemberNames.Select(m => string.IsNullOrEmpty(path) ? m : $"{path}.{m}")
                : [path];
            results.Add(new ValidationResult(r.ErrorMessage!, newMemberNames));
        }

        var properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (var prop in properties)
        {
            if (prop.GetIndexParameters().Length > 0) continue;

            var value = prop.GetValue(obj);
            // Non-primitive value types such as DateTime pass this check, but they are neither
            // enumerable nor classes, so they are not descended into.
            if (value == null || prop.PropertyType.IsPrimitive || prop.PropertyType == typeof(string)) continue;

            var currentPath = string.IsNullOrEmpty(path) ? prop.Name : $"{path}.{prop.Name}";

            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(prop.PropertyType) && prop.PropertyType != typeof(string))
            {
                var index = 0;
                foreach (var item in (System.Collections.IEnumerable)value)
                {
                    results.AddRange(ValidateRecursively(item, $"{currentPath}[{index}]", visited));
                    index++;
                }
            }
            else if (prop.PropertyType.IsClass)
            {
                results.AddRange(ValidateRecursively(value, currentPath, visited));
            }
        }

        return results;
    }
}
