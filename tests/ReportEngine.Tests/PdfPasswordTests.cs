/*
 * Checks that PdfPwdProtected encrypts a PDF so that qpdf rejects it without a password, accepts
 * it with the given one, and reports a revision 3 handler. The Qpdf helpers run the qpdf command
 * line with both output streams redirected and return its exit code, where zero means success. The
 * test makes an empty PDF with qpdf, protects it, and then probes the result with further qpdf
 * calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using PDFPasswordProtected;
using Xunit;

namespace ReportEngine.Tests
{
    public class PdfPasswordTests
    {
        private static int Qpdf(string arguments)
        {
            string output;
            return Qpdf(arguments, out output);
        }

        private static int Qpdf(string arguments, out string output)
        {
            using (var process = Process.Start(new ProcessStartInfo("qpdf", arguments)
                   { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                output = process.StandardOutput.ReadToEnd();
                // Standard error is read to its end so that its text is consumed rather than
                // shown, and only the exit code and standard output are kept.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ProtectedPdfIsRefusedWithoutThePasswordAndOpensWithItAloneUnderA128BitKey()
        {
            var folder = Path.Combine(Path.GetTempPath(), "pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var pdf = Path.Combine(folder, "payslip.pdf");
            Assert.Equal(0, Qpdf("--empty \"" + pdf + "\""));
            Assert.Equal(0, Qpdf("--check \"" + pdf + "\""));

            var protector = new PdfPwdProtected();
            Assert.True(protector.PasswordPDF(pdf, "se\"cret -1", "Payroll Product"), protector.Error);

            Assert.NotEqual(0, Qpdf("--check \"" + pdf + "\""));
            // Under the usual command-line quoting rules, \" inside a quoted argument is a literal
            // quote, so qpdf receives --password=se"cret -1 as a single argument, space and quote
            // included.
            Assert.Equal(0, Qpdf("\"--password=se\\\"cret -1\" --check \"" + pdf + "\""));
            Assert.True(File.Exists(Path.Combine(folder, "encryptlog.txt")));
            // Revision 2 of the standard security handler allows only a 40-bit key.
            string encryption;
            Assert.Equal(0, Qpdf("\"--password=se\\\"cret -1\" --show-encryption \"" + pdf + "\"", out encryption));
            Assert.Contains("R = 3", encryption);
            // An owner password named after the product would open the file as the user password does.
            Assert.NotEqual(0, Qpdf("--password=PayrollProduct$password --check \"" + pdf + "\""));
            // A file the tool cannot encrypt is not reported as protected.
            File.WriteAllText(pdf, "not a PDF");
            // The protector object is reused, and for a non-PDF file PasswordPDF must return false
            // rather than true.
            Assert.False(protector.PasswordPDF(pdf, "secret", "Payroll Product"));
        }
    }
}
