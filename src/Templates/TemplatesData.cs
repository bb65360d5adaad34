namespace PelbeTor.Cli.Templates;

/// <summary>Compiled Installer Templates UI MSI resources (encoded in Base64 strings) used by the installer builds.</summary>
internal static partial class TemplatesData
{
	/// <summary>Deserializes the specified template installer UI resource.</summary>
	/// <param name="template">Template name populated in the Package.UIType option.</param>
	/// <returns>Byte array with the resource specified.</returns>
	public static byte[] Deserialize(string template)
		=> template switch
		{
			"NoUI" => Convert.FromBase64String(NoUI),
			"Welcome" => Convert.FromBase64String(Welcome),
			"Welcome_Browse" => Convert.FromBase64String(Welcome_Browse),
			"Welcome_Config" => Convert.FromBase64String(Welcome_Config),
			"Welcome_LicenseAgreement" => Convert.FromBase64String(Welcome_LicenseAgreement),
			"Welcome_LicenseAgreement_Browse" => Convert.FromBase64String(Welcome_LicenseAgreement_Browse),
			"Welcome_LicenseAgreement_Config" => Convert.FromBase64String(Welcome_LicenseAgreement_Config),
			"Welcome_LicenseAgreement_Config_Browse" => Convert.FromBase64String(Welcome_LicenseAgreement_Config_Browse),
			_ => throw new ApplicationException($"The template '{template}' does not exist.")
		};
}
