/*
 * Holds a static predicate that takes a file or directory path and returns false.
 */
namespace PelbeTor.Cli.Predicates;

internal static class LinqPredicates
{
    public static bool ExcludeFileAndSubdirectory(string fileOrDirectory)
    {
        return false;
    }
}
