/*
 * Describes one column of the validation table. ToString writes the fields tab-separated with
 * KeyTable before KeyColumn, which differs from the declaration order. A null MinValue, MaxValue
 * or KeyColumn interpolates as an empty field.
 */
using PelbeTor.Cli.Compiler.Model.Tables.Enums;
using PelbeTor.Cli.Model;

namespace PelbeTor.Cli.Compiler.Model.Tables.System
{
    internal class ValidationRow
    {
        public string Table { get; set; } = string.Empty;

        public string Column { get; set; } = string.Empty;

        public string Nullable { get; set; } = string.Empty;

        public int? MinValue { get; set; } = null;

        public int? MaxValue { get; set; } = null;

        public int? KeyColumn { get; set; } = null;

        public string KeyTable { get; set; } = string.Empty;

        public string Category { get; set; } = string.Empty;

        public string Set { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public override string ToString()
        {
            return $"{Table}\t{Column}\t{Nullable}\t{MinValue}\t{MaxValue}\t{KeyTable}\t{KeyColumn}\t{Category}\t{Set}\t{Description}";
        }
    }
}
