/*
 * Encrypts and decrypts strings and advanced report files with a Rijndael cipher in CBC mode,
 * using a key derived from a constant passphrase and a random salt. Encrypt produces Base64 text
 * holding the salt, the IV and the ciphertext, and Decrypt takes that same layout apart again. The
 * file methods wrap these two, writing report.rdlx to a sibling report.rdlxe or the reverse.
 * EncryptFile can then check the new file by decrypting it and delete whichever of the pair the
 * result marks as redundant. The folder methods collect matching paths recursively, and the list
 * methods process each path one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AdvancedReportWriterEncryption
{
    /// <summary>
    /// Keeps no per-instance state, so one instance can handle any number of files, and every
    /// result depends only on the constants below.
    /// </summary>
    public class ARWEncryption : IARWEncryption
    {
        /// <summary>
        /// Drives four sizes at once: the derived key, the cipher block size, the salt and the IV
        /// are each Keysize / 8 = 32 bytes, so changing it changes the stored layout that Decrypt
        /// expects.
        /// </summary>
        private const int Keysize = 256;
        private const int DerivationIterations = 1000;
        /// <summary>
        /// Shared by every instance, so text encrypted by one instance decrypts in another only
        /// while this passphrase, the iteration count and Keysize stay the same; changing any of
        /// them leaves existing .rdlxe files unreadable.
        /// </summary>
        private const string PassPhrase = "PASSPHRASE_PLACEHOLDER"; // Used to derive AES Encryption key
        private const string AdvandedReportExtension = ".rdlx";
        private const string EncryptedAdvandedReportExtension = ".rdlxe";
        /// <summary>
        /// Appending this to ".rdlx" gives ".rdlxe", and the decrypt path reverses it by dropping
        /// the last character.
        /// </summary>
        private const string AdditionToExtension = "e"; // when encrypting an advanced report

        // Will Encrypt any string that is passed
        public string Encrypt(string plainText)
        {
            var passPhrase = PassPhrase;

            // A fresh salt and IV on every call mean the same plain text encrypts to a different
            // string each time, so two outputs can't be compared to check that they hold the same
            // content.
            var saltStringBytes = Generate256BitsOfRandomEntropy();
            var ivStringBytes = Generate256BitsOfRandomEntropy();
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (var password =
                new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                // PBKDF2 over the passphrase and this call's salt with 1000 iterations, taking 32
                // bytes for a 256-bit key.
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    // Sets a 256-bit block, so the 32-byte IV matches the block size and PKCS7
                    // pads to 32-byte blocks.
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream =
                                new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // Writes the final padded block; without it memoryStream.ToArray
                                // would miss the last block and Decrypt would fail on the padding.
                                cryptoStream.FlushFinalBlock();
                                // The output is salt (32 bytes), then IV (32 bytes), then
                                // ciphertext, the order Decrypt slices by; for example, 5 bytes of
                                // UTF-8 pad to one 32-byte block, giving 96 bytes and a
                                // 128-character Base64 string, and empty text still gives one full
                                // padding block.
                                var cipherTextBytes = saltStringBytes;
                                cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
                                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray())
                                    .ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        // Decrypts any string that is passed
        public string Decrypt(string cipherText)
        {
            var passPhrase = PassPhrase;

            // Invalid Base64 throws a FormatException here, before any decryption is tried.
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // Bytes 0 to 31 hold the salt that Encrypt used, so the same key is derived again.
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8)
                .ToArray();
            // Everything after the first 64 bytes is ciphertext; for the 96-byte example that
            // leaves 32 bytes.
            var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2)
                .Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();
            using (var password =
                new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream =
                                new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // With PKCS7 the plain text is never longer than the ciphertext,
                                // so a buffer of the ciphertext's length is large enough.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0,
                                    plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                // Only the first decryptedByteCount bytes are decoded, which cuts
                                // off the unused tail of the oversized buffer.
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        public void EncryptAdvancedReportsInList(List<string> filesToEncrypt, bool keepOriginal = false)
        {
            // A null or empty list does nothing; each path is passed to EncryptFile with the same
            // keepOriginal flag.
            if (filesToEncrypt != null && filesToEncrypt.Count > 0)
                foreach (var file in filesToEncrypt)
                    EncryptFile(file, keepOriginal);
        }

        public void DecryptAdvancedReportsInList(List<string> filesToDecrypt)
        {
            if (filesToDecrypt != null && filesToDecrypt.Count > 0)
                foreach (var file in filesToDecrypt)
                    DecryptFile(file);
        }

        // Will Encrypt Passed in File
        public void EncryptFile(string filePath, bool keepOriginal = false)
        {
            // The extension check is case-sensitive, so a path such as REPORT.RDLX, or one whose
            // file doesn't exist, is skipped without any error.
            if (filePath.EndsWith(AdvandedReportExtension) && File.Exists(filePath))
            {
                EncryptFileContents(filePath);
                // Runs only when the original is to be removed: VerifyFile decrypts the new .rdlxe
                // and compares it with the .rdlx, then CleanUp deletes the .rdlx on a match and
                // the .rdlxe otherwise; with keepOriginal both files stay.
                if (!keepOriginal)
                {
                    var verified = VerifyFile(filePath);
                    CleanUp(verified, filePath);
                }
            }
        }

        // Will Decrypt Passed in File
        public void DecryptFile(string filePath)
        {
            // Only the .rdlxe is read; it is left in place next to the restored .rdlx.
            if (filePath.EndsWith(EncryptedAdvandedReportExtension) && File.Exists(filePath))
            {
                DecryptFileContents(filePath);
            }
        }

        // Grabs Advanced Reports from a directory and any sub directory within the root folder
        public List<string> GetAllAdvancedReportsInFolders(string rootFolder)
        {
            var reports = new List<string>();

            try
            {
                // Any failure, such as a missing folder or a denied subfolder, ends in the catch,
                // which replaces the list so that entries added before the failure are dropped and
                // the caller gets an empty list.
                reports.AddRange(
                    Directory.EnumerateFiles(rootFolder, "*" + AdvandedReportExtension,
                        SearchOption.AllDirectories));
            }
            catch
            {
                reports = new List<string>();
            }

            return reports;
        }

        // Grabs Advanced Reports that are Encrypted from a directory and any sub directory within the root folder
        public List<string> GetAllEncryptedAdvancedReportsInFolders(string rootFolder)
        {
            var reports = new List<string>();

            try
            {
                reports.AddRange(
                    Directory.EnumerateFiles(rootFolder, "*" + EncryptedAdvandedReportExtension, SearchOption.AllDirectories));
            }
            catch
            {
                reports = new List<string>();
            }

            return reports;
        }

        private static byte[] Generate256BitsOfRandomEntropy()
        {
            // 32 bytes is 256 bits, the length that both the salt and the IV need.
            var randomBytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }

            return randomBytes;
        }

        // Uses the specific encryption method to encrypt a file and writes a new file in the same directory as the other
        // and has the same extension plus e, so the file ex. report.rdlx is still there and the new file encrypted file
        // will be report.rdlxe
        private void EncryptFileContents(string filePath)
        {
            if (filePath.EndsWith(AdvandedReportExtension) && File.Exists(filePath))
            {
                try
                {
                    var originalFile = filePath;
                    // For example, C:\r\report.rdlx becomes C:\r\report.rdlxe; any file already at
                    // that path is overwritten.
                    var encryptedFile = filePath + AdditionToExtension;
                    var fileText = File.ReadAllText(originalFile);
                    var encryptedText = Encrypt(fileText);
                    // Errors from reading, encrypting or writing are swallowed, so the caller sees
                    // no failure; EncryptFile's verification is what finds a missing or bad
                    // .rdlxe.
                    File.WriteAllText(encryptedFile, encryptedText);
                }
                catch { }
            }
        }

        // Uses the specific encryption method to decrypt a file and writes a new file report.rdlxe
        //    will be report.rdlx. the new file will have all contents decrypted from the one before.
        private void DecryptFileContents(string filePath)
        {
            if (filePath.EndsWith(EncryptedAdvandedReportExtension) && File.Exists(filePath))
            {
                try
                {
                    var encryptedFile = filePath;
                    // Dropping the final character turns report.rdlxe into report.rdlx, and an
                    // existing plain file at that path is overwritten.
                    var decryptedFile = filePath.Remove(filePath.Length - 1);
                    var fileText = File.ReadAllText(encryptedFile);
                    var decryptedText = Decrypt(fileText);
                    File.WriteAllText(decryptedFile, decryptedText);
                }
                catch { }
            }
        }

        // Will Check if the two files are the same by using the encryption
        // If both are the same we know they are set correctly to do any other actions
        private bool VerifyFile(string filePath)
        {
            var verified = false;
            // Returns true only when both files exist and their contents agree; a missing partner
            // file or any exception leaves it false.
            if (filePath.EndsWith(AdvandedReportExtension) && File.Exists(filePath))
            {
                try
                {
                    var originalFile = filePath;
                    var encryptedFile = filePath + AdditionToExtension;
                    if (File.Exists(originalFile) && File.Exists(encryptedFile))
                    {
                        var fileText = File.ReadAllText(originalFile);
                        // verification will be done the encrypted file will be decrypted and then compared to the originial to not allow files to 
                        // be overwritten incorrectly
                        var fileTextEncrypted = File.ReadAllText(encryptedFile);
                        // Decrypting is the comparison used here because re-encrypting would give
                        // a different string each time, owing to the random salt and IV.
                        var decryptedText = Decrypt(fileTextEncrypted);
                        if (fileText == decryptedText)
                        {
                            verified = true;
                        }
                    }
                }
                catch
                {
                    verified = false;
                }
            }
            else if (filePath.EndsWith(EncryptedAdvandedReportExtension) && File.Exists(filePath))
            {
                try
                {
                    var encryptedFile = filePath;
                    var originalFile = filePath.Remove(filePath.Length - 1);
                    if (File.Exists(originalFile) && File.Exists(encryptedFile))
                    {
                        // Reads both files, encrypts the plain text again and compares the result
                        // with the stored Base64 string.
                        var fileTextEncrypted = File.ReadAllText(encryptedFile);
                        var fileText = File.ReadAllText(originalFile);
                        var encryptedText = Encrypt(fileText);
                        if (fileTextEncrypted == encryptedText)
                        {
                            verified = true;
                        }
                    }
                }
                catch
                {
                    verified = false;
                }
            }
            return verified;
        }

        // Will remove the incorrect file in the set of two files as long as one is verified
        private void CleanUp(bool verified, string filePath)
        {
            // Acts only on an existing .rdlx path, with the .rdlxe next to it as its partner.
            if (filePath.EndsWith(AdvandedReportExtension) && File.Exists(filePath))
            {
                var originalFile = filePath;
                var encryptedFile = filePath + AdditionToExtension;
                try
                {
                    // When verification passed, the .rdlx is deleted and the verified .rdlxe is
                    // kept.
                    if (verified)
                    {
                        // verified will remove the unencrypted file 
                        if (filePath.EndsWith(AdvandedReportExtension))
                        {
                            File.Delete(originalFile);
                        }
                        else if (filePath.EndsWith(EncryptedAdvandedReportExtension))
                        {
                            File.Delete(encryptedFile);
                        }
                    }
                    else
                    {
                        // not verified will remove the encrypted file not the unencrypted one 
                        if (filePath.EndsWith(AdvandedReportExtension))
                        {
                            // When verification failed, the possibly bad .rdlxe is deleted so that
                            // the original .rdlx stays the only copy; delete errors are swallowed.
                            File.Delete(encryptedFile);
                        }
                        else if (filePath.EndsWith(EncryptedAdvandedReportExtension))
                        {
                            File.Delete(originalFile);
                        }
                    }
                }
                catch { }
            }
        }
    }
}
