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

        /// <summary>
        /// Runs one report the way the payroll application does: fills ReportOptions and
        /// ReportPrerequisites from the input, then Engine.Initialise, GetReport, ProcessReport (or
        /// ExportReport for an export) and DestroyReport, printing each step and then the log.
        /// </summary>
        public static int Report(string[] args)
        {
            var input = Path.GetFullPath(Program.Arg(args, 0));
            var x = System.Xml.Linq.XElement.Load(input).Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
            Func<string, int> number = key => x.ContainsKey(key) ? int.Parse(x[key]) : 0;
            // The run works on a copy of the application and company folders, as it writes there.
            var work = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
            Func<string, string> copy = key =>
            {
                var from = Path.Combine(Path.GetDirectoryName(input), x[key]);
                var to = Path.Combine(work, x[key]);
                Directory.CreateDirectory(to);
                foreach (var file in Directory.Exists(from) ? Directory.GetFiles(from, "*", SearchOption.AllDirectories) : new string[0])
                {
                    var target = Path.Combine(to, file.Substring(from.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                return to;
            };
            var app = copy("applicationFolder");
            var company = copy("companyFolder");
            var type = (ReportEngine.Common.Enums.ReportType)Enum.Parse(typeof(ReportEngine.Common.Enums.ReportType), x["type"]);

            var options = new ReportEngine.Common.Utilities.ReportOptions();
            var periodStart = new DateTime(number("taxYear"), 4, 6);
            options.Initialise(Path.Combine(app, "Reports") + "\\", Path.Combine(company, "DATA.MDB"), "",
                (ReportEngine.Common.Enums.Output_Destination)Enum.Parse(typeof(ReportEngine.Common.Enums.Output_Destination), x["destination"]),
                ReportEngine.Common.Enums.Output_FileType.PDF, 1, false, false, periodStart, periodStart.AddYears(1).AddDays(-1),
                periodStart, periodStart, ReportEngine.Common.Enums.SortOrder.Code, number("weekNo"), number("monthNo"), 0, 0, false,
                number("taxYear"), 0, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart,
                ReportEngine.Common.Enums.LetterCategory.All_Letters, company, app, number("taxYear"), "", app, number("operator"),
                number("company"), x["companyName"]);
            options.PayrollProduct = (ReportEngine.Common.Enums.Product)Enum.Parse(typeof(ReportEngine.Common.Enums.Product), x["product"]);
            options.ExportFileLocation = Path.Combine(work, "export", x["page"] + ".pdf");
            var prerequisites = new ReportEngine.Common.Utilities.ReportPrerequisites();
            prerequisites.Initialise(options.CompanyDBPath);
            Console.WriteLine("options: {0} {1}, tax year {2}, week {3}, month {4}, {5} to {6}", options.PayrollProduct, options.CompanyDBPath,
                options.TaxYear, options.WeekNo, options.MonthNo, options.OutputDestination, options.RDLCLocation);

            // The user's part: each message box the run shows is printed and answered with OK.
            var answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (sender, e) =>
            {
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
                {
                    var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Console.WriteLine("dialog \"{0}\": {1} -> OK", form.Text, text == null ? "" : text.GetValue(form));
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            };
            answer.Start();
            var engine = new ReportEngine.Engine();
            engine.Initialise(number("id"), type, ref prerequisites, ref options, x["name"], "", 0);
            ReportEngine.Common.ReportClasses.Base.IReport report = null;
            try
            {
                report = engine.GetReport();
                Console.WriteLine("GetReport: {0}", report == null ? "no report" : report.GetType().FullName);
            }
            catch (Exception e)
            {
                Console.WriteLine("GetReport: Error {0}: {1}", e.GetType().Name, e.Message);
            }
            finally
            {
                foreach (var file in Directory.GetFiles(options.RDLCLocation, "*.rdlx*", SearchOption.AllDirectories))
                    Console.WriteLine("layout: {0}", file.Substring(app.Length + 1).Replace("\\/", "/"));
            }
            if (report == null)
            {
                // The page names come from E32-sys.mdb, which cannot be read here: the product's
                // factory is given the page the input names, as MakeReport would after reading it.
                Console.WriteLine("page {0} (from the input) -> ReportFactory.Make", x["page"]);
                options.Page = 1;
                report = ReportEngine.Product.Factories.ReportFactory.Make(type, prerequisites, options, x["page"]);
                report.Pages = new System.Collections.Generic.List<string> { x["page"] };
                Console.WriteLine("report: {0} ({1}, {2})", report.GetType().FullName, report.Type, report.EarnieReportDescription);
            }
            try
            {
                var produced = options.OutputDestination == ReportEngine.Common.Enums.Output_Destination.Export
                    ? engine.ExportReport(report) : engine.ProcessReport(report, null);
                Console.WriteLine("{0}: {1}, {2} viewer(s)", options.OutputDestination == ReportEngine.Common.Enums.Output_Destination.Export ? "ExportReport" : "ProcessReport",
                    produced, report.Viewers.Count);
                if (produced && report.Viewers.Count > 0)
                {
                    // On screen the payroll application hosts the product's viewer control, which
                    // flushes the log from Error up: what is logged so far goes to the log first.
                    ReportEngine.Common.Logging.Logger.Instance.Flush(options.ErrorLogPath, ReportEngine.Common.Logging.Logger.LogType.logDEBUG, true);
                    var control = new ReportEngine.UserControls.ReportViewerControl();
                    control.Initialise(report, null, null);
                    control.ShowReport();
                    Console.WriteLine("ReportViewerControl.ShowReport: tabs {0}", string.Join(", ", report.Viewers.Select(v => v.LocalReport.DisplayName)));
                }
                if (File.Exists(options.ExportFileLocation))
                    Console.WriteLine("written: {0} ({1} bytes)", options.ExportFileLocation, new FileInfo(options.ExportFileLocation).Length);
            }
            catch (Exception e)
            {
                Console.WriteLine("ProcessReport: Error {0}: {1}", e.GetType().Name, e.Message);
            }
            engine.DestroyReport(report);
            Console.WriteLine("DestroyReport: done");

            ReportEngine.Common.Logging.Logger.Instance.Flush(options.ErrorLogPath, ReportEngine.Common.Logging.Logger.LogType.logDEBUG, true);
            var log = Path.Combine(app, "ReportLogging", "log.txt");
            Console.WriteLine("log {0}:", log);
            if (File.Exists(log))
                foreach (var entry in File.ReadAllLines(log).Where(l => l.Length > 20).GroupBy(l => l.Substring(20)))
                    Console.WriteLine("{0} x {1}", entry.Count(), entry.Key);
            return 0;
        }
    }
}
