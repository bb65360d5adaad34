/*
 * Bit values for the summary word-count property; each member is a distinct power of two.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum SummaryInfoWordCoundAttributes
{
    ShortFileNames = 1,
    SourceCompressed = 2,
    SourceIsAdminCreated = 4,
    ElevatedPrivilegesNotRequired = 8,
}
