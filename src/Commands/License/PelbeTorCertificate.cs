/*
 * Reads the license file beside the executable, decrypts it with AesCryptography, parses the YAML
 * into a LicenseModel, and verifies its RSA signature before returning it. The signature is
 * checked against the model re-serialized by YamlDotNet with a placeholder in the signature field,
 * not against the raw decrypted text. The public key comes from a pelbetor.cer file beside the
 * executable if one exists, otherwise from the embedded Cer constant. Every failure, from a
 * missing file to a signature mismatch, yields null.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PelbeTor.Cli.Utilities.Cryptography;
using PelbeTor.Cli.Utilities.Output;
using YamlDotNet.Serialization;

namespace PelbeTor.Cli.Commands.License;

internal class PelbeTorCertificate
{
    /// <summary>
    /// Unknown YAML keys are skipped rather than causing an error, so extra fields in a license do
    /// not stop deserialization.
    /// </summary>
    public static readonly IDeserializer DefaultDeserializer = new DeserializerBuilder()
        .IgnoreUnmatchedProperties()
        .Build();

    /// <summary>
    /// This Base64 text is loaded as the certificate only when no certificate file sits beside the
    /// executable.
    /// </summary>
    public const string Cer =
        "LS0tLS1CRUdJTiBDRVJUSUZJQ0FURS0tLS0tDQpNSUlETHpDQ0FoZWdBd0lCQWdJUWFWTFhkTUt1\r\n" +
        "cTdwRWYrUnBhc29QRVRBTkJna3Foa2lHOXcwQkFRVUZBREFXDQpNUlF3RWdZRFZRUUREQXR2Y0dW\r\n" +
        "dWJYTnBMbVJsZGpBZ0Z3MHlOakE1TVRJeE9UUTJNVEZhR0E4eU1USTJNRGt4DQpNakU1TlRZeE1W\r\n" +
        "b3dGakVVTUJJR0ExVUVBd3dMYjNCbGJtMXphUzVrWlhZd2dnRWlNQTBHQ1NxR1NJYjNEUUVCDQpB\r\n" +
        "UVVBQTRJQkR3QXdnZ0VLQW9JQkFRREY3Y0pQemFJYW91N2dHc0lSeVgrWnBpREtqaFlVakptOFov\r\n" +
        "YU5pelFXDQo1NG5maU1lU3lkeEgzT3VSdFV5SFBaV2Z0NXY4Zi9iUktGL2RGd25hVFN1UksvVERR\r\n" +
        "UE5yVlU2OFlwcHNMU05LDQpPRWVaa3FSdlpBeEtkWEdxU1o1cHVEa2t5Y3RKVGlnZGhaekNxMVEy\r\n" +
        "aXkxbzBFa2lxZkZWTUpubWttV1BkUnNrDQp3NDRYOWRHaGhZdlFTa1hmUU9uTFZGNjVNOWYrdXdU\r\n" +
        "cllhNDZub3ZsR3RsL0VMR1dCUW01OEFnOUx3YkN1TXdJDQpEZXVHdnVRR2JUa1UrOFFuRXkrbGhD\r\n" +
        "OVRmNTFHNVFBRzdxQ0QzVXNXWUdwaWt1cmNEZWxhTnBVU2NPNHRXUWhqDQorRkswNGJLV3hxRHk3\r\n" +
        "ZzErYW1ic0ZGK0lhZW5sVzA4VXZGZUtVYnkvd05IRkFnTUJBQUdqZHpCMU1BNEdBMVVkDQpEd0VC\r\n" +
        "L3dRRUF3SUZvREFkQmdOVkhTVUVGakFVQmdnckJnRUZCUWNEQWdZSUt3WUJCUVVIQXdFd0pRWURW\r\n" +
        "UjBSDQpCQjR3SElJTGIzQmxibTF6YVM1a1pYYUNEU291YjNCbGJtMXphUzVrWlhZd0hRWURWUjBP\r\n" +
        "QkJZRUZPM2FMaklmDQpxV3FQZkUvdC9ldm9oOG1aaXh2ME1BMEdDU3FHU0liM0RRRUJCUVVBQTRJ\r\n" +
        "QkFRQ1RoQ2lwcnBrSWpKbVBKM1ZzDQpQb2dWREluTnBpeXNJb05hV2dic1hkQnZTVU4ra2RHNTdx\r\n" +
        "cGZma2czeXV0UHFZM0pXSmpPbmJIUG5aNExLek9QDQp5SHRGTE1TM3dXYlZPTXA3V2h2ZlBVeEhu\r\n" +
        "dWIvZVJoeGNrS3Z6UUhiYWg3YUowKzU0NTU4azg0S0ZHVWMyR1pIDQo5Qi9sU3IwV3NYVzlRL3Uz\r\n" +
        "TG5LTkc0QkJ6MFZRQWc0Y0ZHUHRwRXVETUg5SFljaVBDcm5vVEh3bkFwUFFTQ0szDQoyZXBNdE1j\r\n" +
        "SjRaNkF2Qm4zSFV2eVZhOVhTVDV6aE9CM0V3KzVTa2RHb1ZMWTRERkdjam91a283VXZjSlgxS1g4\r\n" +
        "DQpDVGloYXZSaEZFeDZVREFjWEFpc3V4a3pOdVM4QTZpVFV4ZCthMW1idDdkeWZDUThSMjhFUGpv\r\n" +
        "dEJ4UFE1RGtvDQo3S3RkDQotLS0tLUVORCBDRVJUSUZJQ0FURS0tLS0tDQo=";

    public static LicenseModel? DecryptLicenseKey()
    {
        try
        {
            var encrypted = File.ReadAllBytes(Path.Join(AppContext.BaseDirectory, "pelbetor.license"));
            var description = AesCryptography.Decrypt(encrypted);
            var license = DefaultDeserializer.Deserialize<LicenseModel>(description);
            var signature = license.LicenseSignature;
            // The signature is set aside and replaced with the fixed '$$signature$$' text, so the
            // re-serialized content being verified does not contain the signature itself.
            license.LicenseSignature = "$$signature$$";

            var serializer = new YamlDotNet.Serialization.SerializerBuilder().Build();
            description = serializer.Serialize(license);

            var certificateFile = Path.Join(AppContext.BaseDirectory, "pelbetor.cer");
            // An pelbetor.cer next to the executable takes precedence over the embedded
            // certificate.
            using var rsa = X509CertificateLoader.LoadCertificate(File.Exists(certificateFile)
                    ? File.ReadAllBytes(certificateFile)
                    : Convert.FromBase64String(Cer))
                .GetRSAPublicKey();

            // Verification uses SHA3-512 with PKCS#1 v1.5 padding over the UTF-8 bytes. On
            // platforms without SHA3-512 support this call throws, and the catch turns that into
            // null.
            if (rsa.VerifyData(Encoding.UTF8.GetBytes(description), Convert.FromBase64String(signature),
                    HashAlgorithmName.SHA3_512, RSASignaturePadding.Pkcs1) == false)
            {
                return null;
            }

            return license;
        }
        catch (Exception ex)
        {
            // Exceptions are logged only at trace level, so callers see just the null and print
            // their own message.
            Log.Trace(ex.Message, true);
            Log.Trace(ex.StackTrace ?? string.Empty, true);
            return null;
        }
    }
}
