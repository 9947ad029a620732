/*
 * Checks that ARWEncryption finds .rdlx layouts in a folder and its subfolders, encrypts each into
 * a file named with an extra "e", and deletes the plain originals. It then checks that decryption
 * restores the exact original text.
 */
using System;
using System.IO;
using AdvancedReportWriterEncryption;
using Xunit;

namespace ReportEngine.Tests
{
    public class ArwEncryptionTests
    {
        [Fact]
        public void LayoutFolderIsEncryptedWithOriginalsDeletedAndDecryptsBackToTheSameText()
        {
            var root = Path.Combine(Path.GetTempPath(), "arw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Advanced"));
            var top = Path.Combine(root, "Payslip.rdlx");
            var sub = Path.Combine(root, "Advanced", "Summary.rdlx");
            File.WriteAllText(top, "<Report><Body>payslip</Body></Report>");
            // The "£" checks that non-ASCII text survives the round trip.
            File.WriteAllText(sub, "<Report><Body>summary £</Body></Report>");
            var arw = new ARWEncryption();

            arw.EncryptAdvancedReportsInList(arw.GetAllAdvancedReportsInFolders(root));

            Assert.False(File.Exists(top));
            Assert.False(File.Exists(sub));
            // Both layouts are found, including the one in the Advanced subfolder.
            Assert.Equal(2, arw.GetAllEncryptedAdvancedReportsInFolders(root).Count);
            // The encrypted copy sits beside the original at the same path plus "e", and its
            // content no longer shows the plain text.
            Assert.DoesNotContain("payslip", File.ReadAllText(top + "e"));

            arw.DecryptAdvancedReportsInList(arw.GetAllEncryptedAdvancedReportsInFolders(root));

            Assert.Equal("<Report><Body>payslip</Body></Report>", File.ReadAllText(top));
            Assert.Equal("<Report><Body>summary £</Body></Report>", File.ReadAllText(sub));
        }
    }
}
