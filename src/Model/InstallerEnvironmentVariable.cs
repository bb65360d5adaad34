using System.ComponentModel.DataAnnotations;
using PelbeTor.Cli.Model.Enums;

namespace PelbeTor.Cli.Model;

/// <summary>
/// Maps one variable to an Environment table record. The name prefix encodes the install action,
/// the uninstall action and the scope.
/// </summary>
public class InstallerEnvironmentVariable : IValidatableObject
{
	/// <summary>Name of the %ENVVAR% variable in the system. Name must respect the BASE_ENV format, example: MY_ENV_VAR.</summary>
	[Required]
	[RegularExpression( "^[A-Za-z_][A-Za-z0-9_]*$",
		ErrorMessage =
			"Environment variable names must follow Windows format requirements. Valid examples are: MY_VAR, MYVAR, MYVAR2, MyVar3." )]
	public string Name { get; set; } = string.Empty;

	/// <summary>If defined, the value will be added (installMode) to the variable with the 'Name' defined already as an environment variable in the system (upsert update insert mode). If <c>null</c> or empty, nothing is done. The accepted value is a well-formed string that doesn't cause the Windows Installer to drop the Exception.</summary>
	public string Value { get; set; } = string.Empty;

	/// <summary>Defines in which scope (user or machine (system)) should the variable be added in case 'InstallMode' if different from 'InstallerEnvironmentVariableInstallMode.Remove'. Otherwise, this property is ignored.</summary>
	public InstallerEnvironmentVariableType Type { get; set; } = InstallerEnvironmentVariableType.System;

	/// <summary>Specifies the install Installer action (mode) for the environment variable. The prefix of the record Name to write in Windows Installer Environment table.</summary>
	public InstallerEnvironmentVariableInstallMode OnInstall { get; set; }

	/// <summary>Specifies the uninstall Installer action (mode) for the environment variable. The prefix of the record Name to write in Windows Installer Environment table.</summary>
	public InstallerEnvironmentVariableUninstallMode OnUninstall { get; set; }

	/// <summary>Calculates the installer record name based on properties InstallMode, UninstallMode and Type.</summary>
	/// <returns>Returns the Name property prefixed (appended) with the action required based on the properties InstallMode, UninstallMode and Type.</returns>
	/// <exception cref="ApplicationException">Thrown if the properties are not avail.</exception>
	public string RecordName
	{
		// The prefix is built in the order install symbol, uninstall symbol, scope. For example,
		// CreateIfNotExists with RemoveOnUninstall, System scope and Name MY_VAR gives
		// "+-*MY_VAR". Any enum value not listed throws when the property is read.
		get
		{
			#region Calculation factotrs

			//Calculated from InstallMode
			var installSymbol = $"{OnInstall switch

			{
				InstallerEnvironmentVariableInstallMode.CreateOrReplace => '=',
				InstallerEnvironmentVariableInstallMode.CreateOrInsertAtStart => '=',
				InstallerEnvironmentVariableInstallMode.CreateOrInsertAtEnd => '=',
				InstallerEnvironmentVariableInstallMode.CreateIfNotExists => '+',
				InstallerEnvironmentVariableInstallMode.Remove => '!',
				_ => throw new ApplicationException( $"'{OnInstall}' is not a valid {nameof(OnInstall)} option. " )
			}}";

			//Calculated from UninstallMode
			var uninstallSymbol = $"{OnUninstall switch
			{
				InstallerEnvironmentVariableUninstallMode.Remove => "-",
				InstallerEnvironmentVariableUninstallMode.Leave => string.Empty,
				_ => throw new ApplicationException( $"'{OnUninstall}' is not a valid {nameof(OnUninstall)} option. " )
			}}";

			//Calculated from Type
			var scope = Type == InstallerEnvironmentVariableType.System ? "*" : string.Empty;

			#endregion

			// Leave installs no uninstall symbol and User scope adds no "*". For example,
			// CreateOrReplace with Leave and User scope on MY_VAR gives "=MY_VAR".
			return $"{installSymbol}{uninstallSymbol}{scope}{Name}";
		}
	}

	/// <summary>The value for the component environment variable.</summary>
	public string RecordValue => OnInstall switch
	{
		InstallerEnvironmentVariableInstallMode.CreateOrInsertAtStart => Value + @";[~]",
		InstallerEnvironmentVariableInstallMode.CreateOrInsertAtEnd => @"[~];" + Value,
		_ => Value
	};

	/// <summary>
	/// Adds no checks yet. Bad enum values only show up later, when RecordName is read.
	/// </summary>
	public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
	{
		var list = new List<ValidationResult>();

		return list;
	}
}
