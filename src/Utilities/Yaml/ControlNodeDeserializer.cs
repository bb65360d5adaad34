/*
 * Node deserializer that turns a single-key mapping such as "Line: {...}" into a control node
 * wrapping a typed control. It acts only when a control-node interface type or plain object is
 * expected. It reads the mapping as a dictionary and picks the control class from the key,
 * ignoring case. It then copies inner keys onto the control's same-named public properties and
 * wraps the control in its node type.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace PelbeTor.Cli.Utilities.Yaml;

internal class ControlNodeDeserializer : INodeDeserializer
{
    private static JsonSerializerOptions jsonSerializerOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        NumberHandling = JsonNumberHandling.AllowReadingFromString
    };

    public bool Deserialize(IParser parser, Type expectedType, Func<IParser, Type, object?> nestedObjectDeserializer, out object? value, ObjectDeserializer objectDeserializer)
    {
        value = null;

        // Returning false leaves the input unread so the next deserializer in the chain can handle
        // it.
        if (!typeof(IInstallerUIControlNode).IsAssignableFrom(expectedType) && expectedType != typeof(object))
            return false;

        // Expect a mapping with a single key like "Line"; a scalar or sequence is left unread for
        // the other deserializers.
        if (!parser.Accept<MappingStart>(out _))
            return false;
        if (nestedObjectDeserializer(parser, typeof(Dictionary<object, object>)) is not Dictionary<object, object> wrapper)
            return false;

        // Only the first key picks the control type; any further keys in the same mapping are
        // ignored.
        var nodeTypeKey = wrapper.Keys.FirstOrDefault();
        // The mapping is read by now, so a plain object keeps it as it is.
        value = expectedType == typeof(object) ? wrapper : null;
        if (nodeTypeKey is null)
            return value != null;

        var controlProps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // A null value under the key yields a control with no properties set; a non-null value
        // must be a mapping to pass this cast.
        foreach (var kv in ((IEnumerable<KeyValuePair<object, object>>?)wrapper[nodeTypeKey] ?? []))
        {
            // Keys are matched without regard to case, so keys differing only in case collapse and
            // the last one wins; a null key is stored as an empty string.
            controlProps[ kv.Key?.ToString()??string.Empty ] = kv.Value;
        }

        // Try to match known types
        Type? nodeType = nodeTypeKey.ToString().ToLowerInvariant() switch
        {
            "pushbutton" => typeof(InstallerUIPushButtonControlNode),
            "text" => typeof(InstallerUITextControlNode),
            "bitmap" => typeof(InstallerUIBitmapControlNode),
            "line" => typeof(InstallerUILineControlNode),
            _ => null
        };

        if (nodeType == null)
            return value != null;

        // Create instance and populate
        var control = GetUIControlInstance(nodeType);
        // Properties without a matching key keep the values the control's constructor gave them.
        foreach (var prop in control.GetType().GetProperties())
        {
            if (controlProps.TryGetValue(prop.Name, out var rawValue))
            {
                // Scalars read into an object dictionary arrive as strings, so a Width of 20 comes
                // in as "20" and is converted to the int 20 here. A value that cannot be converted
                // throws and stops deserialization.
                prop.SetValue(control, Convert.ChangeType(rawValue, prop.PropertyType));
            }
        }

        value = GetUIControlNodeInstance(nodeType, control);

        return true;
    }

    /// <summary>
    /// Must cover every node type the switch above can return; a type with no case here throws.
    /// </summary>
    private object GetUIControlInstance(Type nodeType)
    {
        if (typeof(InstallerUITextControlNode).IsAssignableFrom(nodeType))
            return Activator.CreateInstance<InstallerUITextControl>();

        if (typeof(InstallerUIPushButtonControlNode).IsAssignableFrom(nodeType))
            return Activator.CreateInstance<InstallerUIPushButtonControl>();

        if (typeof(InstallerUIBitmapControlNode).IsAssignableFrom(nodeType))
            return Activator.CreateInstance<InstallerUIBitmapControl>();

        if (typeof(InstallerUILineControlNode).IsAssignableFrom(nodeType))
            return Activator.CreateInstance<InstallerUILineControl>();

        throw new NotImplementedException($"Control type not implemented: '{nodeType.Name}'");
    }

    /// <summary>
    /// Mirrors GetUIControlInstance case by case, so the cast matches the control created there for
    /// the same node type.
    /// </summary>
    private object GetUIControlNodeInstance(Type nodeType, object control)
    {
        if (typeof(InstallerUITextControlNode).IsAssignableFrom(nodeType))
            return new InstallerUITextControlNode() { Text = (InstallerUITextControl)control };

        if (typeof(InstallerUIPushButtonControlNode).IsAssignableFrom(nodeType))
            return new InstallerUIPushButtonControlNode() { PushButton = (InstallerUIPushButtonControl)control };

        if (typeof(InstallerUIBitmapControlNode).IsAssignableFrom(nodeType))
            return new InstallerUIBitmapControlNode() { Bitmap = (InstallerUIBitmapControl)control };

        if (typeof(InstallerUILineControlNode).IsAssignableFrom(nodeType))
            return new InstallerUILineControlNode() { Line = (InstallerUILineControl)control };

        throw new NotImplementedException($"Control node type not implemented: '{nodeType.Name}'");
    }
}
