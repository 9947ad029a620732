using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Symmetric text cipher for stored report-pack passwords (ReportEngine.Common's ExportController,
/// DaltaRen.Data's report-pack models and repositories). Text is AES-encrypted under a key and IV
/// derived from the key and salt, and carried as Base64.
/// </summary>
public static class Encryption
{
    /// <summary>
    /// The key and salt the callers pass.
    /// </summary>
    public const string CryptKey = "ReportPackCryptKey";

    /// <summary>
    /// Encrypts <paramref name="text"/>; <paramref name="keySize"/> in bits, null or 0 for 256.
    /// </summary>
    public static string SimpleEncrypt(string text, string key, string salt, int? keySize)
    {
        using (var aes = Create(key, salt, keySize))
        using (var encryptor = aes.CreateEncryptor())
        {
            var plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    /// <summary>
    /// Decrypts text made by <see cref="SimpleEncrypt"/> with the same key, salt and key size.
    /// </summary>
    public static string SimpleDecrypt(string text, string key, string salt, int? keySize)
    {
        using (var aes = Create(key, salt, keySize))
        using (var decryptor = aes.CreateDecryptor())
        {
            var cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }

    private static Aes Create(string key, string salt, int? keySize)
    {
        var aes = Aes.Create();
        aes.KeySize = keySize.GetValueOrDefault() == 0 ? 256 : keySize.Value;
        using (var derive = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes(salt.PadRight(8)), 1000))
        {
            aes.Key = derive.GetBytes(aes.KeySize / 8);
            aes.IV = derive.GetBytes(aes.BlockSize / 8);
        }
        return aes;
    }
}
