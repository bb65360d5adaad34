/*
 * Kind of a path: Invalid (0, the default), File or Directory.
 */
namespace PelbeTor.Cli.Model;

public enum PathType
{
    Invalid,
    File,
    Directory,
}
