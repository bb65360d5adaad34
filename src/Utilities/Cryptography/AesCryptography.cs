using System.Security.Cryptography;
using System.Text;

namespace PelbeTor.Cli.Utilities.Cryptography;

/// <summary>
/// Encrypt and Decrypt share one static key and IV, so data from Encrypt is readable only by
/// Decrypt with those same values.
/// </summary>
public class AesCryptography
{
    // This should live outside the codebase, like in the environment variables.
    private static byte[] _key = new byte[32];
    private static byte[] _iv = new byte[16];
    
    /// <summary>
    /// Encrypts a plain text string using AES encryption
    /// </summary>
    public static byte[] Encrypt(string plainText)
    {
        using var aes = Aes.Create();
        aes.Key = _key;
        aes.IV = _iv;

        using var encryptor = aes.CreateEncryptor();
        var plainBytes = Encoding.UTF8.GetBytes(plainText);
        // TransformFinalBlock pads the input to whole 16-byte AES blocks: 20 UTF-8 bytes give 32
        // bytes, and 16 bytes give 32.
        return encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
    }

    /// <summary>
    /// Decrypts an AES encrypted byte array
    /// </summary>
    public static string Decrypt(byte[] encryptedData)
    {
        using var aes = Aes.Create();
        aes.Key = _key;
        aes.IV = _iv;

        using var decryptor = aes.CreateDecryptor();
        // Throws CryptographicException when the data's padding does not check out under this key
        // and IV.
        var decryptedBytes = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
        return Encoding.UTF8.GetString(decryptedBytes);
    }
}
