/*
 * Summary information property IDs with explicit numbers. 10 and 17 are not members, so the
 * sequence has gaps.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

internal enum SummaryInfoProperties
{
    Codepage = 1,
    Title = 2,
    Subject = 3,
    Author = 4,
    Keywords = 5,
    Comments = 6,
    Template = 7,
    LastSavedBy = 8,
    RevisionNumber = 9,
    LastPrinted = 11,
    CreateTimeDate = 12,
    LastSaveTimeDate = 13,
    PageCount = 14,
    WordCount = 15,
    CharacterCount = 16,
    CreatingApplication = 18,
    Security = 19
}
