namespace PelbeTor.Cli.Templates;

internal static partial class TemplatesData
{
	private const string NoUI = "";
	private const string Welcome = "";
	private const string Welcome_Browse = "";
	private const string Welcome_Config = "";
	private const string Welcome_LicenseAgreement = "";
	private const string Welcome_LicenseAgreement_Browse = "";
	private const string Welcome_LicenseAgreement_Config = "";
	private const string Welcome_LicenseAgreement_Config_Browse = "";
}
