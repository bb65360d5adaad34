using PelbeTor.Cli.Model.Enums;

/// <summary>Contains the file extensions that will be handled by the application including the icon style (icon and icon variations) and the verb (action) to invoke when called.</summary>
namespace PelbeTor.Cli.Model;

using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

/// <summary>
/// ProgramId needs two or three dot-separated alphanumeric parts. Extension is given without its
/// dot.
/// </summary>
public class InstallerFileExtension : IValidatableObject
{
	/// <summary>The application type identifier.</summary>
	[Required]
	[RegularExpression(
		"^[A-Za-z0-9]+(\\.[A-Za-z0-9]+){1,2}$",
		ErrorMessage = "Invalid format. Valid format examples are: Word.Document.6, MyApp.Component.1, Excel.Sheet" )]
	public string ProgramId { get; set; } = string.Empty;

	/// <summary>Specifies the file extension that the verb (action) should be applied to when the file is opened or double-clicked. The omission of the dot '.' is intentional. IMPORTANT: Extension names must not contain spaces or other weird characters.</summary>
	[Required]
	[MaxLength( 255 )]
	[RegularExpression( "[A-Za-z][A-Za-z0-9]*$",
		ErrorMessage = "Use letters and numbers only. Start with a letter." )]
	public string Extension { get; set; } = string.Empty;

	/// <summary>Specifies the informational text that should be displayed for the ProgramId.</summary>
	public string Description { get; set; } = string.Empty;

	/// <summary>Specifies the working directory of the Handler and relative to the installation default program files folder path.</summary>
	[Required]
	public string HandlerDirectory { get; set; } = string.Empty;

	/// <summary>Specifies the executable program (or file) that should be started with the option verb (action) defined for the file extension key. Windows Installer Assets will resolve the target in the Files property tables. File must exists in the 'HandlerDirectory' otherwise an exception will be thrown by the Windows Installer compiling engine (WiX) or the Operating System.</summary>
	[Required]
	public string Handler { get; set; } = string.Empty;

	/// <summary>Due to the immutability restriction of symbols added by the command line to the Package.Files.Files.TargetDirectory files (1..n) folder target, must be created at build time. This property stores the internal (runtime) storage element that will be then processed on builder project build.</summary>
	internal string Icon { get; set; } = string.Empty;

	/// <summary>This .ico file will display up the icon to represent the extension document type if the application is a file handler.</summary>
	public string IconSource { get; set; } = string.Empty;

	/// <summary>The verbs that specify on a new line what action will be invoked when the file is double-clicked or opened.</summary>
	public List<InstallerFileExtensionVerb> Verbs { get; set; } = new();

	/// <summary>Specifies the indexed position of the icon defined in the Icon property, starting at 0.</summary>
	public int? IconIndex { get; set; }

	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();

		//Name
		if (!string.IsNullOrEmpty( IconSource ))
		{
			// The extension check is an exact, case-sensitive match, so ".ICO" is rejected.
			var icoPath = new FileInfo( IconSource );
			if (icoPath.Extension != ".ico")
			{
				list.Add(
					new ValidationResult(
						$"The '{nameof(IconSource)}' must be an *.ico file: {IconSource}", [nameof(IconSource)] ) );
			}

			const string regex = @"^[A-Za-z][A-Za-z0-9]*$"; //Windows Installer Identifier
			// Strips the last four characters, which are ".ico" when the check above passes. A
			// name shorter than four characters is checked whole.
			if (!Regex.IsMatch( icoPath.Name[..^Math.Min( 4, icoPath.Name.Length )], regex ))
			{
				list.Add(
					new ValidationResult(
						$"The '{nameof(IconSource)}' file name must contain letters and numbers only, no space, and start with a letter: {icoPath.Name}", [nameof(IconSource)] ) );
			}
		}

		//Verb-Extension must be unique.
		if (Verbs.GroupBy( x => x.Verb ).Any( x => x.Count() > 1 ))
		{
			list.Add( new ValidationResult( $"Verbs must be unique extension. Extension: {Extension};" ) );
		}

		return list;
	}
}

/// <summary>
/// One shell verb for an extension. It defaults to Open.
/// </summary>
public class InstallerFileExtensionVerb
{
	/// <summary>Type of action definition to be applied to be invoked when the file is opened.</summary>
	[Required]
	public InstallerFileExtensionVerbType Verb { get; set; } = InstallerFileExtensionVerbType.Open;

	public string Command { get; set; } = string.Empty;

	/// <summary>Specifies the argument that should be passed to the Argument, if present. What is passed depends on how the application or Windows Explorer was invoked.</summary>
	public string Argument { get; set; } = string.Empty;
}
