/*
 * Runs xUnit tests against the common report-engine library: export pick lists, the password
 * dialog, the SQL command builder, failed database connections, the report options string, CSV
 * export, safe-name helpers, the logger, layout encryption and email sending. Tests that touch
 * disk each get their own temporary folder from NewFolder. The password test drives a modal dialog
 * from a WinForms timer. The email test talks to a one-shot loopback SMTP server run by Catch on a
 * background task. Logger.Instance is static and shared by two tests, so the logger test tags its
 * messages to find its own lines.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using Xunit;

namespace ReportEngine.Tests
{
    public class ReportEngineCommonTests
    {
        /// <summary>
        /// Builds a unique folder under the temp path from a GUID in "N" format (32 hex digits, no
        /// hyphens), so parallel or repeated tests never share files; the folder is left behind
        /// afterwards.
        /// </summary>
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "rec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ExportPickListsShowEachFormatAndDestinationOnceWithItsDescription()
        {
            // The cast shows that the ToList extension on a Type yields pairs of enum value and
            // description; order matters because formats[0] is checked by its text.
            var formats = typeof(ExportFormats).ToList().Cast<KeyValuePair<Enum, string>>().ToList();
            var destinations = typeof(ExportDestinations).ToList().Cast<KeyValuePair<Enum, string>>().ToList();

            Assert.Equal(8, formats.Count);
            Assert.Equal("Adobe Acrobat (.pdf)", formats[0].Value);
            Assert.Equal(new[] { "Application", "Disk File" }, destinations.Select(d => d.Value));
        }

        [Fact]
        public void PasswordFormRefusesAShortPasswordAndTakesOneTypedTwice()
        {
            var form = new PasswordProtectForm();
            var messages = new List<string>();
            var typed = new Queue<string>(new[] { "short", "Pay \"roll\" 1" });
            // A WinForms timer ticks on the UI thread inside the message loop that ShowDialog
            // runs, which is what lets the test act while the modal form blocks the call below.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The last open form is the newest one, so anything other than the password form
                // here is the message box raised by the form's check.
                var top = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault();
                if (top != null && top != form)
                {
                    // The form's check answers with a message box: read it and click its button.
                    messages.Add((string)top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(top));
                    // Clicking the box's only button closes it so the password dialog can take the
                    // next attempt.
                    top.Controls.OfType<System.Windows.Forms.Button>().First().PerformClick();
                }
                else if (typed.Count > 0 && form.Visible)
                {
                    // The first tick types "short", which must be refused; the next one types the
                    // quoted password. Both boxes get the same text so only the length rule can
                    // fail.
                    var password = typed.Dequeue();
                    form.Controls.Find("txtPassword", true)[0].Text = password;
                    form.Controls.Find("txtConfirmation", true)[0].Text = password;
                    // The click is posted rather than run here, so this tick handler returns
                    // before the click's check can open a message box.
                    form.BeginInvoke((Action)((System.Windows.Forms.Button)form.AcceptButton).PerformClick);
                }
            };
            timer.Start();

            var result = form.ShowDialog();
            // Stopped at once so no further ticks fire after the dialog has closed.
            timer.Stop();

            Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
            // Exactly one message: the second password is accepted without any box being shown.
            Assert.Equal(new[] { "Passwords needs to be 8 or more characters" }, messages);
            Assert.Equal("Pay \"roll\" 1", form.Password);
        }

        [Fact]
        public void SqlCommandBuilderChainsJoinsBracketsConditionsAndOrders()
        {
            var sql = new SQLCommandBuilder.SQLCommandBuilder();
            // AddField returns its clause, so calls chain; the three-argument form gives
            // "Employees.EmployeeCode as Code" while the one-argument form gives a bare "Surname".
            sql.SelectClause.AddField("Employees", "EmployeeCode", "Code").AddField("Surname");
            // Each added source wraps the previous FROM text in brackets and joins on the same
            // column name in both tables, giving the nested "((... INNER JOIN ...) LEFT JOIN ...)"
            // expected below.
            sql.FromClause.AddSource("Employees", "INNER JOIN", "EmployeePayments", "EmployeeNo");
            sql.FromClause.AddSource("Employees", "LEFT JOIN", "Employees2", "EmployeeNo");
            // A blank table name makes this a bare condition; as the first condition its "AND" is
            // dropped and the text is bracketed, giving "( (PayrunPeriodNo=3) )".
            sql.WhereClause.AddCondition("AND", " ", "(PayrunPeriodNo=3)");
            sql.WhereClause.AddCondition("OR", "EmployeePayments", "PayrunPeriodNo", "= 205");
            sql.OrderByClause.OrderByField("Surname").OrderByField("EmployeeCode");

            Assert.Equal("SELECT Employees.EmployeeCode as Code, Surname " +
                "FROM ((Employees INNER JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) " +
                "WHERE ( (PayrunPeriodNo=3) ) OR EmployeePayments.PayrunPeriodNo = 205 ORDER BY Surname, EmployeeCode", sql.ToString());
            // A blank field makes TryAddCondition return false and explain why in
            // ValidationMessage rather than throw.
            Assert.False(sql.WhereClause.TryAddCondition("AND", " "));
            Assert.Equal("Field Name in Where Clause cannot be left blank", sql.ValidationMessage);
            Assert.True(sql.HavingClause.TryAddHavingCondition("AND", "Count(*) > 1"));
            // HAVING lands before ORDER BY; the double space comes from the first condition's
            // connector being dropped.
            Assert.EndsWith("HAVING  Count(*) > 1 ORDER BY Surname, EmployeeCode", sql.ToString());
        }

        [Fact]
        public void ConnectionsThatCannotOpenReturnFalseAndAreLogged()
        {
            var folder = NewFolder();
            OleDbConnection connection = null;

            // Both a whitespace-only path and a folder holding no database must return false
            // rather than throw.
            Assert.False(DataAccess.OpenConnection(ref connection, "  ", DBType.MainData));
            Assert.False(DataAccess.OpenConnection(ref connection, folder, DBType.E32Sys));
            // Flushing writes the queued entries to the file, so the warning from the failed open
            // can be checked in it.
            Logger.Instance.Flush(Path.Combine(folder, "log.txt"), Logger.LogType.Warning, true);

            Assert.Contains("[Warning] DataAccess.OpenConnection", File.ReadAllText(Path.Combine(folder, "log.txt")));
        }

        [Fact]
        public void AllPaymentsTotalsOptionIsKeptWhenTheOptionsStringIsWrittenAndReadBack()
        {
            var stored = new ReportPrerequisites { DeptCoTotals = DeptCompanyTotalsPrereq.AllPayments };
            var read = new ReportPrerequisites();

            // Writing the options to a string and reading them into a fresh object must keep the
            // AllPayments totals choice.
            read.SetValues(stored.BuildReportOptionsString());

            Assert.Equal(DeptCompanyTotalsPrereq.AllPayments, read.DeptCoTotals);
        }

        [Fact]
        public void CsvExportQuotesValuesHoldingACommaSoTheColumnsStayInPlace()
        {
            var folder = NewFolder();
            var table = new System.Data.DataTable("Employees");
            table.Columns.Add("Code");
            table.Columns.Add("Name");
            table.Columns.Add("Pay");
            table.Rows.Add("E1", "Smith, John", "100.00");
            // A placeholder .rdlc gives the LocalReport a path; the rows to export come from the
            // data source added next.
            File.WriteAllText(Path.Combine(folder, "Employees.rdlc"), "<Report />");
            var report = new Microsoft.Reporting.WinForms.LocalReport { ReportPath = Path.Combine(folder, "Employees.rdlc") };
            report.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("Employees", table));

            new ExportController().ExportToCSV(report, Path.Combine(folder, "Employees.csv"), false);

            // The quoted "Smith, John" keeps its comma inside one field, so the row still has
            // three columns.
            Assert.Contains("E1,\"Smith, John\",100.00", File.ReadAllLines(Path.Combine(folder, "Employees.csv")));
        }

        [Fact]
        public void SafeNamesDropTheCharactersReportFileAndClassNamesCannotHold()
        {
            // Spaces, brackets, comma and ampersand are removed for file names; class names turn
            // the gaps into single underscores and lose the brackets and hyphen; the third helper
            // keeps the space but drops "?" and "*".
            Assert.Equal("PayRun1AB", "Pay Run (1), A&B".GetSafeFileName());
            Assert.Equal("Gross_Pay_Monthly_Total", "Gross Pay (Monthly) - Total".GetSafeClassName());
            Assert.Equal("P60 2023.pdf", Tools.GetOpenSpaceSafeFileName("P60 2023?*.pdf"));
        }

        [Fact]
        public void LoggerWritesErrorsWithOptionsAtOnceAndFlushesOthersFromTheLevelAsked()
        {
            var folder = NewFolder();
            var options = new ReportOptions { ApplicationPath = folder };
            var flushed = Path.Combine(folder, "flushed.txt");
            // The GUID tag separates this test's lines from anything other tests have logged
            // through the shared logger.
            var tag = Guid.NewGuid().ToString("N");

            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Fatal, new Exception("at once " + tag), "C", "M"), options);
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Notice, new Exception("notice " + tag), "C", "M"));
            Logger.Instance.LogError(new MSReportsError(Logger.LogType.Critical, new Exception("critical " + tag), "C", "M"));
            // Flushing at Error writes the Critical entry but not the Notice; the later logDEBUG
            // flush must not add another tagged line, so the file ends with exactly one.
            Logger.Instance.Flush(flushed, Logger.LogType.Error, true);
            Logger.Instance.Flush(flushed, Logger.LogType.logDEBUG, true);

            Assert.Contains("[Fatal] C.M: Exception: at once " + tag, File.ReadAllText(Path.Combine(folder, "ReportLogging", "log.txt")));
            var lines = File.ReadAllLines(flushed).Where(l => l.Contains(tag)).ToList();
            Assert.Single(lines);
            Assert.Contains("[Critical]", lines[0]);
        }

        [Fact]
        public void LayoutsAreEncryptedThroughTheFacadeAndDecryptBack()
        {
            var folder = NewFolder();
            var layout = Path.Combine(folder, "Payslip.rdlx");
            File.WriteAllText(layout, "<Report>payslip</Report>");

            // Encryption replaces each layout with a copy whose name gains a trailing "e", so
            // "Payslip.rdlx" becomes "Payslip.rdlxe".
            ARWEncryption.EncryptAdvancedReportsInList(ARWEncryption.GetAllAdvancedReportsInFolders(folder));

            Assert.False(File.Exists(layout));
            Assert.Equal("<Report>payslip</Report>", ARWEncryption.Decrypt(File.ReadAllText(layout + "e")));
        }

        [Fact]
        public void EmailWithAttachmentReachesTheSmtpServerAndReportsSuccess()
        {
            var folder = NewFolder();
            var attachment = Path.Combine(folder, "Payslip 3.pdf");
            File.WriteAllText(attachment, "%PDF-1.4 payslip");
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the Send call.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The server must run on another thread because Send talks to it synchronously.
            var received = Task.Run(() => Catch(listener));
            var results = new List<bool>();
            var controller = new EmailController();
            // Each completion event adds its success flag; exactly one true is expected.
            controller.EmailProcessComplete += (employee, success, message) => results.Add(success);

            controller.Send("", "", "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), new EmailMessage
            {
                FromEmail = "payroll@example.com", RecipientEmail = "ann@example.com", RecipientName = "Ann",
                Subject = "Your payslip", Body = "Attached.", AttachmentPath = attachment
            });

            // The 10-second limit fails the test instead of hanging if the client never sends
            // QUIT.
            Assert.True(received.Wait(10000));
            listener.Stop();
            Assert.Equal(new[] { true }, results);
            Assert.Contains("RCPT TO:<ann@example.com>", received.Result);
            Assert.Contains("Subject: Your payslip", received.Result);
            Assert.Contains("Payslip 3.pdf", received.Result);
        }

        /// <summary>A minimal SMTP server for one message: returns the conversation it received.</summary>
        private static string Catch(TcpListener listener)
        {
            // Accepts a single client and answers it until it quits or disconnects.
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var log = new StringBuilder();
                // The client waits for this 220 greeting before sending its first command.
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    log.AppendLine(line);
                    var command = line.ToUpperInvariant();
                    // After DATA the message body is read up to the line holding only ".", which
                    // ends it in SMTP; body lines are logged so headers and the attachment name
                    // can be checked. Any other command, such as MAIL FROM or RCPT TO, just gets
                    // "250 ok".
                    if (command.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != null && line != ".")
                            log.AppendLine(line);
                        writer.WriteLine("250 queued");
                    }
                    else if (command.StartsWith("QUIT"))
                    {
                        writer.WriteLine("221 bye");
                        // Leaving the loop after QUIT returns the conversation and closes the
                        // connection.
                        break;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
                return log.ToString();
            }
        }
    }
}
