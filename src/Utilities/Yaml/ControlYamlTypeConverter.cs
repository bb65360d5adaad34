/*
 * Type converter for any IInstallerUIControl target. It reads the current YAML mapping into a
 * dictionary and picks a concrete control class from its required type entry, ignoring case. It
 * then serializes the dictionary back to YAML text and deserializes that text into the chosen
 * class with camel-case names, dropping keys the class lacks. Errors in that second pass are
 * logged together with the YAML fragment and rethrown; writing is not supported.
 */
using PelbeTor.Cli.Model;
using PelbeTor.Cli.Model.Interfaces;
using PelbeTor.Cli.Utilities.Output;
using YamlDotNet.Core;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace PelbeTor.Cli.Utilities.Yaml;

public class ControlYamlTypeConverter : IYamlTypeConverter
{
    /// <summary>
    /// Separate instance without this converter, so the second pass maps the concrete control class
    /// with the default object mapping.
    /// </summary>
    private static readonly IDeserializer _deserializer = new DeserializerBuilder()
        .WithNamingConvention(CamelCaseNamingConvention.Instance)
        .IgnoreUnmatchedProperties()
        .Build();

    public bool Accepts(Type type)
    {
        return typeof(IInstallerUIControl).IsAssignableFrom(type);
    }

    public object ReadYaml(IParser parser, Type type, ObjectDeserializer rootDeserializer)
    {
        var node = _deserializer.Deserialize<Dictionary<string, object>>(parser);

        // A missing type entry, or one that did not come back as a string, fails before any class
        // is chosen.
        if (!node.TryGetValue("type", out var typeValue) || typeValue is not string typeString)
            throw new YamlException("Missing or invalid 'type' property.");

        Type actualType = typeString.ToLowerInvariant() switch
        {
            "pushbutton" => typeof(InstallerUIPushButtonControl),
            "text" => typeof(InstallerUITextControl),
            "bitmap" => typeof(InstallerUIBitmapControl),
            "line" => typeof(InstallerUILineControl),
            "icon" => typeof(InstallerUIIconControl),
            "edit" => typeof(InstallerUIEditControl),
            "checkbox" => typeof(InstallerUICheckboxControl),
            "listbox" => typeof(InstallerUIListBoxControl),
            "scrollabletext" => typeof(InstallerUIScrollableTextControl),
            "directorycombo" => typeof(InstallerUIDirectoryComboControl),
            "directorylist" => typeof(InstallerUIDirectoryListControl),
            "pathedit" => typeof(InstallerUIPathEditControl),
            "radiobuttongroup" => typeof(InstallerUIRadioButtonGroupControl),
            "progressbar" => typeof(InstallerUIProgressBarControl),
            "volumecostlist" => typeof(InstallerUIVolumeCostListControl),
            _ => throw new YamlException($"Unknown control type '{typeString}'.")
        };

        // Now deserialize it into the specific control type

        var yamlString = new SerializerBuilder().Build().Serialize(node);
        // The round trip lets the dictionary already consumed from the parser be read again as the
        // chosen type.
        try
        {
            return _deserializer.Deserialize(yamlString, actualType);
        }
        catch (Exception ex)
        {
            // The fragment logged after this shows the exact YAML the concrete type rejected.
            Log.Error($"{ex.Message} -> Inner exception: {(ex.InnerException?.Message ?? "(none)")}");
            Log.Error("Element portion:");
            Log.Error(yamlString);
            throw;
        }
    }

    /// <summary>
    /// Only reading is supported; serializing a control through this converter throws.
    /// </summary>
    public void WriteYaml(IEmitter emitter, object value, Type type, ObjectSerializer serializer)
        => throw new NotImplementedException();
}
