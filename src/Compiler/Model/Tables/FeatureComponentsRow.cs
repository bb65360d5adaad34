/*
 * Links one feature row to one component row; ToString writes their two keys tab-separated.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables;

internal class FeatureComponentsRow
{
    public FeatureRow Feature_ { get; set; } = new();
    public ComponentRow Component_ { get; set; } = new();

    public override string? ToString()
        => Feature_.Feature + "\t" + Component_.Component;

}
