using System;
using System.IO;
using System.Linq;
using AdvancedReportWriterEncryption;
using PDFPasswordProtected;

namespace Host
{
    /// <summary>Report engine jobs: layout protection (007) and PDF passwords (006).</summary>
    internal static class ReportCommands
    {
        public static int ArwEncrypt(string[] args)
        {
            var folder = Program.Arg(args, 0);
            var keep = args.Contains("--keep");
            var arw = new ARWEncryption();
            var files = arw.GetAllAdvancedReportsInFolders(folder);
            Console.WriteLine("{0} advanced report(s) in {1}", files.Count, folder);
            arw.EncryptAdvancedReportsInList(files, keep);
            foreach (var file in files)
                Console.WriteLine("{0} -> {1}{2}", file, File.Exists(file + "e") ? file + "e" : "(not written)",
                    File.Exists(file) ? " (original kept)" : " (original deleted)");
            return 0;
        }

        public static int ArwDecrypt(string[] args)
        {
            var folder = Program.Arg(args, 0);
            var arw = new ARWEncryption();
            var files = arw.GetAllEncryptedAdvancedReportsInFolders(folder);
            Console.WriteLine("{0} encrypted advanced report(s) in {1}", files.Count, folder);
            arw.DecryptAdvancedReportsInList(files);
            foreach (var file in files)
            {
                var plain = file.Substring(0, file.Length - 1);
                Console.WriteLine("{0} -> {1}", file, File.Exists(plain) ? plain : "(not written)");
            }
            return 0;
        }

        public static int PdfPassword(string[] args)
        {
            var pdf = new PdfPwdProtected();
            var ok = pdf.PasswordPDF(Program.Arg(args, 0), Program.Arg(args, 1), Program.Arg(args, 2));
            Console.WriteLine(ok);
            if (!string.IsNullOrEmpty(pdf.Error))
                Console.WriteLine("Error: " + pdf.Error);
            return ok ? 0 : 2;
        }
    }
}
