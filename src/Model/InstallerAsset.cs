using System.ComponentModel.DataAnnotations;

/// <summary>Represents an asset file from the package.</summary>
namespace PelbeTor.Cli.Model;

/// <summary>
/// Describes a file asset by name and source path. The Name pattern is not anchored at the start,
/// so any string that ends in identifier characters passes it.
/// </summary>
public class InstallerAsset
{
	/// <summary>Name of the .NET asset property. The exception identifier is generated from the asset property name.</summary>
	[Required]
	[RegularExpression( "[A-Za-z_][A-Za-z0-9_]*$",
		ErrorMessage = "Use letters, numbers, and underscores. Start with a letter." )]
	public string Name { get; set; } = string.Empty;

	/// <summary>Location of the file asset on the filesystem.</summary>
	[Required]
	public string Source { get; set; } = string.Empty;
}
