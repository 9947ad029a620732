using System.Collections.Generic;

namespace AdvancedReportWriterEncryption
{
    /// <summary>
    /// Password-based protection for report definitions. A plain report ends in .rdlx, and its
    /// encrypted copy takes the same path with "e" appended, .rdlxe. In ARWEncryption, file methods
    /// silently skip paths with another extension or no file, and the folder searches return an
    /// empty list on any error. Encrypt returns Base64 of a random 32-byte salt, a random 32-byte
    /// IV and the cipher text, so repeated calls on the same text differ.
    /// </summary>
    public interface IARWEncryption
    {
        /// <summary>
        ///     Encrypt any string
        /// </summary>
        /// <param name="plainText"> String to Encrypt</param>
        /// <returns>Encrypted String</returns>
        string Encrypt(string plainText);

        /// <summary>
        ///     Decrypts any string
        /// </summary>
        /// <param name="cipherText">String to Decrypt</param>
        /// <returns>Decrypted String</returns>
        string Decrypt(string cipherText);

        /// <summary>
        ///     Encrypts a file while checking it specifically is an Advanced Report File
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <param name="keepOriginal">False: Deletes origianl file after encryption successful
        ///                             True: Keeps the original file</param>
        void EncryptFile(string filePath, bool keepOriginal = false);

        /// <summary>
        ///     Decrypts a file after checking it specifically is an Advanced Report File
        /// </summary>
        /// <param name="filePath">Path to file</param>
        void DecryptFile(string filePath);

        /// <summary>
        ///     Encrypts a list of advanced reports that are in list format of paths to the files
        /// </summary>
        /// <param name="filesToEncrypt">List of the Paths to the files</param>
        /// <param name="keepOriginal">False: Deletes origianl file after encryption successful
        ///                             True: Keeps the original file</param>
        void EncryptAdvancedReportsInList(List<string> filesToEncrypt, bool keepOriginal = false);

        /// <summary>
        ///     Decrypts a list of advanced reports that are in list format of paths to the files
        /// </summary>
        /// <param name="filesToEncrypt"> List of the Paths to the files</param>
        void DecryptAdvancedReportsInList(List<string> filesToEncrypt);

        /// <summary>
        ///     Returns a list of paths to Advanced Report files within the root folder and its subfolders that are not encrypted
        /// </summary>
        /// <param name="rootFolder">The root folder</param>
        /// <returns> List of paths to Advanced Report files </returns>
        List<string> GetAllAdvancedReportsInFolders(string rootFolder);

        /// <summary>
        ///     Returns a list of paths to Advanced Report files within the root folder and its subfolders that are
        ///     encrypted
        /// </summary>
        /// <param name="rootFolder">The root folder</param>
        /// <returns> List of paths to Advanced Report files that are already encrypted </returns>
        List<string> GetAllEncryptedAdvancedReportsInFolders(string rootFolder);
    }
}
