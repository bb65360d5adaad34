/*
 * Holds the default installer property values as settable strings; InstallerPackage creates one
 * instance through its PelbeTorProperties property.
 */
namespace PelbeTor.Cli.Model;

public class InstallerPelbeTorProperties
{
	/// <summary>
	/// In Windows Installer, an ALLUSERS value of "1" asks for a per-machine install.
	/// </summary>
	public string ALLUSERS { get; set; } = "1";

	/// <summary>
	/// Unlike the other properties, REINSTALL and REINSTALLMODE have no default and stay null
	/// unless set.
	/// </summary>
	public string? REINSTALL { get; set; }
	public string? REINSTALLMODE { get; set; }

	/// <summary>Supported options are: "ProductCode;<AllUsers>" or "ProductCode". If empty, nothing happens.</summary>
	public string REMOVE { get; set; } = string.Empty;

	public string PelbeTorRMOption { get; set; } = "UseRM";

	public string PelbeTor_InstallDir { get; set; } = "INSTALLFOLDER";

	/// <summary>
	/// A single semicolon-separated list of property names, kept as one string.
	/// </summary>
	public string SecureCustomProperties { get; set; } =
	"ARPNOMODIFY;ARPNOREPAIR;BURNMSIMODIFY;BURNMSIREPAIR;BURNMSIUNINSTALL;PELBETOR_DOWNGRADE_DETECTED;PELBETOR_UPGRADE_DETECTED";

	public string PROGRESSDLG_TEXT { get; set; } = "Please wait while the Setup Wizard installs [ProductName].";

	/// <summary>
	/// The {\PelbeTor_Font_Title} prefix names a Windows Installer text style, and [ProductName] is
	/// replaced with that property's value at install time.
	/// </summary>
	public string PROGRESSDLG_TITLE { get; set; } = @"{\PelbeTor_Font_Title}Installing [ProductName] in you computer";

	public string VERIFYDLG_BUTTON { get; set; } = "Install";

	public string VERIFYDLG_TEXT { get; set; } =
		"Click Install to begin the installation. Click Back to review or change any of your install settings. Click Cancel to exit the wizard.";

	public string VERIFYDLG_TITLE { get; set; } = @"{\PelbeTor_Font_Title}Ready to install [ProductName]";

	public string WELCOMEDLG_TEXT { get; set; } =
		"The Setup Wizard will install [ProductName] on your computer. Click Next to continue or Cancel to exit the Setup Wizard.";
}
