/*
 * Base class for every table model. A subclass names its columns and type codes and fills Rows in
 * Load. Export then writes the rows as a tab-separated .idt text file in the given folder, one
 * line per row, using each row's ToString.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Utilities.Output;
using System.Text;

namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal abstract class BaseTable<T>
    {
        internal List<T> Rows { get; set; } = [];
        internal abstract string TableName { get; }
        internal abstract string[] ColumnNames { get; }
        internal abstract string[] ColumnTypes { get; }
        internal abstract string TablePrimaryKey { get; }
        internal virtual void Load(InstallerProject project, MsiDatabase database)
        {
            // Do nothing helper, allowing flexibility on which tables need to add to it
        }
        internal virtual void Validate()
        {

        }
        internal virtual void Export(string path, bool skip = false)
        {
            if (skip)
            {
                Log.Trace($"Skip exporting '{path}'.");
                return;
            }
            Log.Trace($"Exporting {TableName}");
            StringBuilder stringBuilder = new();
            // The three header lines are the column names, the column type codes, and then the
            // table name followed by its key columns. Each row's ToString must emit its values in
            // ColumnNames order.
            stringBuilder.AppendLine(string.Join('\t', ColumnNames));
            stringBuilder.AppendLine(string.Join('\t', ColumnTypes));
            stringBuilder.AppendLine(string.Join('\t', [TableName, TablePrimaryKey]));
            foreach (T row in Rows)
            {
                stringBuilder.AppendLine(row!.ToString());
            }
            // Validate runs after the text is built and before the file is written, so an override
            // that throws stops the file from being written.
            Validate();
            File.WriteAllText(Path.Join(path, $"{TableName}.idt"), stringBuilder.ToString());
        }
    }
}
