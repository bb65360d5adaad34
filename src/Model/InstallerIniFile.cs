using System.ComponentModel.DataAnnotations;
using PelbeTor.Cli.Extensions;
using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

/// <summary>
/// An INI file must list at least one section. Each section is validated separately for its items.
/// </summary>
public class InstallerIniFile : IValidatableObject
{
	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();
		// The null-conditional returns null for a null list, and null > 0 is false, so a null list
		// fails rather than throws.
		list.Assert(
			Sections?.Count > 0,
			$"The '{Filename}' file must have sections. ",
			nameof(Sections) );
		return list;
	}

	[Required]
	public string Filename { get; set; } = "AppSettings.ini";

	public List<InstallerIniFileSection> Sections { get; set; } = new();
}

public class InstallerIniFileSection : IValidatableObject
{
	/// <summary>[Required] The target of the .ini section.</summary>
	[Required]
	public string Section { get; set; } = string.Empty;

	/// <summary>The list of properties and values for the .ini file. Template: key1=value1</summary>
	public List<InstallerIniFileEntry> Items { get; set; } = new();

	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();
		// An empty Items list fails. A null list would throw here.
		list.Assert(
			Items.Count > 0,
			$"A .ini file section must have at least one item.",
			nameof( Items ) );
		return list;
	}
}

public class InstallerIniFileEntry
{
	/// <summary>How the entry is written to the .ini file.</summary>
	public InstallerIniFileEntryWriteMode WriteMode { get; set; }

	/// <summary>How the entry is read from the .ini file.</summary>
	public InstallerIniFileEntryReadMode ReadMode { get; set; }

	/// <summary>[Required] The target property name to set at the .ini file.</summary>
	[Required]
	public string Key { get; set; } = string.Empty;

	/// <summary>[Required] The value of the .ini file entry.</summary>
	[Required]
	public string Value { get; set; } = string.Empty;
}
