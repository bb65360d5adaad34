using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using PelbeTor.Cli.Extensions;

/// <summary>This module defines the package object base declaration from the 'package' object in 'pelbetor-project.json'.</summary>
namespace PelbeTor.Cli.Model;

/// <summary>Specifies information about the product and the installation package.</summary>
public sealed class InstallerPackage : IValidatableObject
{
	/// <summary>Product (App/msi) description. Indicates for the product the App Manager the composition and future of what hte installer will install</summary>
	[Required]
	public string Description { get; init; } = string.Empty;

	/// <summary>An entry point URL for customer and PMs to find additional information about the product. This is useful to deflect support calls by publishing information, FAQ, known issues, support boards here.</summary>
	[Url]
	public string? ProductUrlSupport { get; set; }

	[Url]
	public string? ProductUrlHelp { get; set; }

	[Url]
	public string? ProductUrlUpdateInfo { get; set; }

	/// <summary>The ProductCode for the package</summary>
	[Required]
	public Guid? ProductCode { get; init; }

	/// <summary>The UpgradeCode for the package</summary>
	[Required]
	public Guid? UpgradeCode { get; set; }

	/// <summary>The Id of the package.</summary>
	public Guid? Id { get; set; }

	/// <summary>The Name of the product. Basically the same as the null parameter in the NuGet specs.</summary>
	[Required]
	public string ProductName { get; init; } = string.Empty;

	/// <summary>The Manufacturer of the package. Basically the same as Owners in NuGet.</summary>
	[Required]
	public string Manufacturer { get; init; } = string.Empty;

	/// <summary>The version of the MSI.</summary>
	[Required]
	[RegularExpression(@"^\d+\.\d+\.\d+(\.\d+)?$",
		ErrorMessage = "Version must be in format major.minor.build or major.minor.build.revision" )]
	public Version Version { get; init; } = new();

	/// <summary>Specifies the path of the product icon.</summary>
	public string ProductIconSource { get; set; } = string.Empty;

	/// <summary>Product comments if any. Optional.</summary>
	public string ProductComments { get; set; } = string.Empty;

	/// <summary>Product contact email address if any. Optional.</summary>
	public string ProductContact { get; set; } = string.Empty;

	/// <summary>Contact phone number. Optional.</summary>
	public string ProductPhoneNumber { get; set; } = string.Empty;

	/// <summary>Specifies product language in Microsoft affine (ms_identifiers) format. Defaults to en-US. Please see: https://learn.microsoft.com/en-us/windows/win32/msi/about-localization-sumr</summary>
	public int ProductLanguage { get; set; } = 1033;

	/// <summary>Specifies if the product can allow repair.</summary>
	public bool ProductAllowRepair { get; set; }

	/// <summary>Specifies if the product can be changed or added features or updated.</summary>
	public bool ProductAllowChange { get; set; }

	/// <summary>Provides descriptive information about the software title (product name) stored in the installation package.</summary>
	public string? SummaryTitle { get; set; }

	/// <summary>Specifies comments about the software title (product name) that will be installed or the installer itself if any.</summary>
	public string? SummaryComments { get; set; }

	/// <summary>Specifies keywords associated with the product installation and the installer itself.</summary>
	public string? SummaryKeywords { get; set; }

	/// <summary>Property to generate MSI version of the installer.</summary>
	public InstallerPelbeTorProperties PelbeTorProperties { get; set; } = new();

	/// <summary>It define the file name of the MSI package after the build and bundle it.</summary>
	public string? OutputFileName { get; init; }

	/// <summary>
	/// Extra custom properties. Both key and value must be non-empty, and the key must be an
	/// identifier.
	/// </summary>
	public Dictionary<string, string> Properties { get; set; } = new();

	/// <summary>Validates the custom package properties.</summary>
	public IEnumerable<ValidationResult> Validate( ValidationContext validationContext )
	{
		var list = new List<ValidationResult>();

		foreach (var property in Properties)
		{
			// An empty key fails both checks, so it produces two errors.
			list.Assert(!string.IsNullOrEmpty( property.Key ) && !string.IsNullOrEmpty( property.Value ), $"Key and value from properties must have a value. Property: {property.Key}; Value: {property.Value}." );
			// Regex.IsMatch throws on a null key. The dictionary does not allow a null key, so
			// this cannot happen here.
			list.Assert(Regex.IsMatch( property.Key, "^[A-Za-z_][A-Za-z0-9_]*$" ), $"The property name '{property.Key}' is invalid. Property names should contain only letters and numbers, and cannot start with number.");
		}

		return list;
	}
}
