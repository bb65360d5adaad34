/*
 * Models the Component table. Its Load adds nothing, so rows come from other tables, such as
 * EnvironmentTable, that add ComponentRow objects to Rows directly.
 */
using PelbeTor.Cli.Model;
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class ComponentRow
    {
        [Key]
        public string Component { get; init; } = string.Empty;
        public string ComponentId { get; init; } = string.Empty;
        public DirectoryRow Directory_ { get; set; } = new DirectoryRow();
        public int Attributes { get; set; }
        public string Condition { get; init; } = string.Empty;
        public string KeyPath { get; set; } = string.Empty;

        public override string ToString()
        {
            // Writes the referenced directory's Directory key, not its path. A later rename of
            // that DirectoryRow object therefore shows up in the export.
            return $"{Component}\t{ComponentId}\t{Directory_.Directory}\t{Attributes}\t{Condition}\t{KeyPath}";
        }
    }

    internal class ComponentTable : BaseTable<ComponentRow>
    {
        internal override string TableName => "Component";
        internal override string TablePrimaryKey => TableName;
        internal override string[] ColumnNames => ["Component", "ComponentId", "Directory_", "Attributes", "Condition", "KeyPath"];
        /// <summary>
        /// Lowercase s marks a required string and uppercase S a nullable one, with the number
        /// giving the maximum length; i2 is a 2-byte integer.
        /// </summary>
        internal override string[] ColumnTypes => ["s72", "S38", "s72", "i2", "S255", "S72"];

        internal override void Load(InstallerProject project, MsiDatabase database)
        {
        }
    }
}
