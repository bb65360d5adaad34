using System.ComponentModel.DataAnnotations;

/// <summary>Represents the command line arguments.</summary>
namespace PelbeTor.Cli.Model;

/// <summary>
/// Holds one command-line argument by name. An empty DefaultValue is the unset state, because the
/// property initializer never leaves it null.
/// </summary>
public class InstallerArgument
{
	/// <summary>Name of the command line argument.</summary>
	[Required]
	public string Name { get; set; } = string.Empty;

	/// <summary>Default value of the command line argument. If defined a public property will be bound to it for execution.</summary>
	public string DefaultValue { get; set; } = string.Empty;
}
