/*
 * One Error table record: a numeric error code and its message text, which ToString writes
 * tab-separated.
 */
using PelbeTor.Cli.Model;

// https://learn.microsoft.com/en-us/windows/win32/msi/error-table
namespace PelbeTor.Cli.Compiler.Model.Tables
{
    internal class ErrorRow
    {
        public int Error { get; set; }
        public string Message { get; set; } = string.Empty;
        public override string ToString()
        {
            return $"{Error}\t{Message}";
        }
    }
}
