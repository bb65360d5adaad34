using PelbeTor.Cli.Extensions;
using System.ComponentModel.DataAnnotations;

/// <summary>Object base to represent one file source, it's target (what the targetFullPath is pointing the source) and optional exclusions.</summary>
namespace PelbeTor.Cli.Model;

/// <summary>
/// Describes a file or directory source and where it goes on the target machine. TargetDirectory
/// must exactly match one of the symbolic paths listed, case included.
/// </summary>
public sealed class InstallerFile : IValidatableObject
{
	public static readonly string[] SymbolicDirectories =
	[
		"CommonAppDataFolder",
		"MyPicturesFolder",
		"ProgramFiles64Folder",
		@"ProgramFiles64Folder\CommonFiles64Folder",
		"PUBLIC",
		"TemplateFolder",
		"UserProfile",
		@"UserProfile\AppDataFolder",
		@"UserProfile\DesktopFolder",
		@"UserProfile\FavoritesFolder",
		@"UserProfile\LocalAppDataFolder",
		@"UserProfile\PersonalFolder",
		@"UserProfile\SendToFolder",
		@"UserProfile\StartMenuFolder",
		@"UserProfile\StartMenuFolder\ProgramMenuFolder",
		@"UserProfile\StartMenuFolder\ProgramMenuFolder\AdminToolsFolder",
		@"UserProfile\StartMenuFolder\StartupFolder",
		"WindowsFolder",
		@"WindowsFolder\FontsFolder",
		@"WindowsFolder\System16Folder",
		@"WindowsFolder\System64Folder",
		@"WindowsFolder\SystemFolder"
	];

	/// <summary>It defines if the installer needs to set the package root folder with the parameter 'Authors' in property 'Package'.</summary>
	public bool InstallFolder { get; set; }

	/// <summary>Defines the path of the file on the filesystem.</summary>
	[Required]
	public string Source { get; init; } = "";

	/// <summary>Defines the target file system location.</summary>
	[Required]
	public string TargetDirectory { get; set; } = "ProgramFiles64Folder";

	/// <summary>Specifies the target path of the source item. It should be relative to that install folder.</summary>
	public string Target { get; set; } = string.Empty;

	/// <summary>Specifies which files the installer should exclude from the source. Default is to include all files and sub-directories in Source.</summary>
	public List<string> Exclude { get; set; } = new();

	internal PathType SourcePathType { get; set; }

	/// <summary>
	/// Filled in only by GetResolvedTargetDirectoryPath and null until it runs. SourcePathType is
	/// set during the same call.
	/// </summary>
	internal FileInfo? SourceFullPath { get; private set; }

	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();

		list.Assert(
			SymbolicDirectories.Contains(TargetDirectory),
			$"The targetDirectory specified is invalid: '{(validationContext.ObjectInstance as InstallerFile)?.TargetDirectory}'. Please specify a valid option. Valid options are: {string.Join( ", ", SymbolicDirectories )}",
			nameof(TargetDirectory));

		return list;
	}

	public string GetResolvedTargetDirectoryPath( InstallerProject project )
	{
		// Source is resolved against the project root. Path.Join does not discard the root when
		// Source is rooted.
		SourceFullPath = new FileInfo( Path.Join( project.ProjectRootDirectory, Source ) );
		var target = Target;
		// Replaces the [Manufacturer] and [ProductName] tokens before the source type is checked.
		target = target?.Replace( "[Manufacturer]", $"{project.Package.Manufacturer}" )
			.Replace( "[ProductName]", $"{project.Package.ProductName}" ) ?? string.Empty;

		SourcePathType = SourceFullPath.FullName.GetPathType();

		// A missing source throws here, before any target path is returned.
		if (SourcePathType == PathType.Invalid)
		{
			throw new ApplicationException( $"Invalid 'Files' source: {SourceFullPath.FullName}" );
		}

		// If the source path item type is a directory
		if (SourcePathType == PathType.Directory)
		{
			//If the target is a folder or null, set full directory with manufacturer/product folder structure
			if (string.IsNullOrEmpty( target ))
			{
				target = $@"{project.Package.Manufacturer}\{project.Package.ProductName}";
			}

			// Splitting and rejoining collapses doubled or leading separators. For example,
			// "ProgramFiles64Folder" with "\Acme\\App" gives "ProgramFiles64Folder\Acme\App".
			return string.Join( '\\', (TargetDirectory + '\\' + target).Split( '\\', StringSplitOptions.RemoveEmptyEntries ) );
		}

		// If the source path item type is a FILE
		if (SourcePathType != PathType.File)
		{
			// Reached for any type that is neither a file nor a directory. It returns an empty
			// path rather than throwing.
			return string.Empty;
		}

		if (string.IsNullOrEmpty( target ))
		{
			target = Path.GetFileName( SourceFullPath.FullName );
		}

		// Drops the last segment, which is the file name. For example, "WindowsFolder" with
		// "sub\a.txt" gives "WindowsFolder\sub".
		return string.Join( '\\', (TargetDirectory + '\\' + target)
			.Split( '\\', StringSplitOptions.RemoveEmptyEntries )[..^1] ); //exclude last (file) item
	}
}
