namespace PelbeTor.Cli.Compiler.Model.Tables.Enums;

/// <summary>
/// Bit flags for the Component table's Attributes column, combined by OR. For example 256|16 = 272.
/// </summary>
internal enum ComponentAttributes
{
    // Indicates that the component’s Registry Key or Registry Value is used as the component’s KeyPath
    ComponentAttributesRegistryKeyPath = 4,

    // Component is not removed if the product is removed
    ComponentAttributesPermanent = 16,

    // 64bit component on Windows64
    ComponentAttributes64bit = 256
}
