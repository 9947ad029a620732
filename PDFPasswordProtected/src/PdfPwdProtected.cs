/*
 * Encrypts a PDF with a user password by running encryptpdf.exe from this assembly's folder,
 * giving it a fresh random owner password and a log file beside the PDF. PasswordPDF builds the
 * quoted command line with EscapeArgument, waits for the tool, and reports failure through its
 * return value and Error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace PDFPasswordProtected
{
    public class PdfPwdProtected
    {
        public string ErrorMessage;

        /// <summary>
        /// Error and ErrorMessage hold one shared value, which is set only on failure and is not
        /// cleared by a later success.
        /// </summary>
        public String Error
        {
            get { return ErrorMessage; }
            set { ErrorMessage = value; }
        }

        public bool PasswordPDF(String p_PDFFileLocation, String p_SecurePDFWithPassword, String p_ProductName)
        {
            try
            {
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.RedirectStandardOutput = true;


                // A random owner password for each file, which no one knows, so no one can use it
                // to open the file or lift its restrictions.
                byte[] ownerPassword = new byte[16];
                using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider()) random.GetBytes(ownerPassword);

                //only pick up the encryptpdf.exe next to this assembly
                myProcess.StartInfo.FileName = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName + "\\encryptpdf.exe"; 
                // The owner password is passed as 32 uppercase hex digits (16 bytes with dashes
                // removed). Each user-supplied path or password is escaped and wrapped in quotes,
                // so spaces and quotes stay inside one argument.
                myProcess.StartInfo.Arguments = "-i \"" + EscapeArgument(p_PDFFileLocation) + "\" -r \"YOUR_REGISTRATION_CODE\" -w \"" + BitConverter.ToString(ownerPassword).Replace("-", "") + "\" -u \"" + EscapeArgument(p_SecurePDFWithPassword) + "\" -e 128  -p  -l \"" + EscapeArgument(new FileInfo(p_PDFFileLocation).Directory.FullName) + "\\encryptlog.txt\"";
                
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.RedirectStandardOutput = true;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.Start();
                myProcess.WaitForExit();

                String output = myProcess.StandardOutput.ReadToEnd();

                // A nonzero exit code counts as failure, and the tool's standard output is
                // appended to Error.
                if (myProcess.ExitCode != 0)
                {
                    Error = "Failed to encrypt PDF." + output;
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as the executable failing to start, becomes false plus its
                // message.
                Error = "Failed to encrypt PDF." + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Escapes a value for use inside double quotes under Windows command-line rules, where
        /// backslashes are literal except before a quote. Null or empty input comes back unchanged.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    // A run of n backslashes before a quote becomes 2n+1. For example, a\"b has
                    // one pending backslash and then a quote, so it becomes a\\\"b.
                    escaped.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    escaped.Append('\\', backslashes);
                }
                backslashes = 0;
                escaped.Append(c);
            }
            // A trailing run is doubled so the closing quote added by the caller stays unescaped.
            // For example, C:\dir\ becomes C:\dir\\.
            escaped.Append('\\', backslashes * 2);
            return escaped.ToString();
        }
    }
}
