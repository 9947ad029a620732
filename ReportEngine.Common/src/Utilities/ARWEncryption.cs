/*
 * Static wrapper that forwards every call to one shared IARWEncryption instance from the
 * AdvancedReportWriterEncryption library, returning its results unchanged.
 */
using System;
using System.Collections.Generic;
using AdvancedReportWriterEncryption;

namespace ReportEngine.Common.Utilities
{
    public static class ARWEncryption
    {
        /// <summary>
        /// Created once when the class is first used and shared by every caller of these static
        /// methods.
        /// </summary>
        private static IARWEncryption arwEncryption = new AdvancedReportWriterEncryption.ARWEncryption();

        public static List<String> GetAllAdvancedReportsInFolders(String rootFolder)
        {
            return arwEncryption.GetAllAdvancedReportsInFolders(rootFolder);
        }

        public static void EncryptAdvancedReportsInList(List<String> reportsToEncrypt)
        {
            // The library's second argument is always passed as false from this wrapper.
            arwEncryption.EncryptAdvancedReportsInList(reportsToEncrypt, false);
        }

        public static string Decrypt(String contents)
        {
            return arwEncryption.Decrypt(contents);
        }

        public static String Encrypt(String contents)
        {
            return arwEncryption.Encrypt(contents);
        }
    }
}
