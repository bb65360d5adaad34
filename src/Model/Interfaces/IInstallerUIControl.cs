/*
 * Read-only view of a dialog control: its type, position and size, attribute bits as an int, bound
 * property, text, next control and help. It also exposes its conditions, events and event
 * mappings, and its implementers supply validation through IValidatableObject.
 */
using System.ComponentModel.DataAnnotations;

namespace PelbeTor.Cli.Model.Interfaces;

public interface IInstallerUIControl : IValidatableObject
{
    string Name { get; }
    string Type { get; }
    int X { get; }
    int Y { get; }
    int Width { get; }
    int Height { get; }
    int IntAttributes { get; }
    string Property { get; }
    string Text { get; }
    string NextControl { get; }
    string Help { get; }
    List<InstallerUIControlCondition> Conditions { get; }
    List<InstallerUIControlEvent> Events { get; }
    List<InstallerUIControlEventMapping> EventMappings { get; }
}
