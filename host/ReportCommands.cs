using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using AdvancedReportWriterEncryption;
using PDFPasswordProtected;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using ARWEncryption = AdvancedReportWriterEncryption.ARWEncryption;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace Host
{
    /// <summary>Report engine jobs: layout protection and PDF passwords.</summary>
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
        /// Runs one report the way the payroll application does: fills ReportOptions (its folders in
        /// Windows form), ReportPrerequisites and the DynamicParameters from the input, then
        /// Engine.Initialise, GetReport, ProcessReport (or ExportReport for an export) and
        /// DestroyReport, answering each dialog through its own buttons and printing each step, the
        /// progress, the files written and the log. The run works on a copy of the input's
        /// application and company folders, as it writes there, and removes the copy at the end.
        /// </summary>
        public static int Report(string[] args)
        {
            var input = Path.GetFullPath(Program.Arg(args, 0));
            var root = XElement.Load(input);
            var settings = root.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
            Func<string, int> number = key => settings.ContainsKey(key) ? int.Parse(settings[key]) : 0;
            var work = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
            var current = Environment.CurrentDirectory;
            Timer answering = null;
            try
            {
                Func<string, string> copy = folder =>
                {
                    var from = Path.Combine(Path.GetDirectoryName(input), folder);
                    var to = Path.Combine(work, folder);
                    Directory.CreateDirectory(to);
                    foreach (var file in Directory.Exists(from) ? Directory.GetFiles(from, "*", SearchOption.AllDirectories) : new string[0])
                    {
                        var target = Path.Combine(to, file.Substring(from.Length + 1));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                    }
                    // The payroll application gives its folders in Windows form; MONO_IOMAP=all maps the "\".
                    return to.Replace('/', '\\');
                };
                var app = copy(settings["applicationFolder"]);
                var company = copy(settings["companyFolder"]);
                // Batch companies are given relative to the application folder, the current folder.
                var batch = root.Elements("BatchCompany").ToDictionary(b => (string)b.Attribute("id"), b =>
                {
                    copy((string)b.Attribute("folder"));
                    return @"..\" + (string)b.Attribute("folder") + @"\DATA.MDB";
                });
                Func<string, string> folders = value => value.Replace("{applicationFolder}", app).Replace("{companyFolder}", company);
                // The payroll application runs in its own folder: the e-mail configuration and the
                // files the code names without a folder are looked up there.
                Environment.CurrentDirectory = Path.Combine(work, settings["applicationFolder"]);
                var copied = Directory.GetFiles(work, "*", SearchOption.AllDirectories).ToDictionary(f => f, File.GetLastWriteTimeUtc);
                var type = (ReportType)Enum.Parse(typeof(ReportType), settings["type"]);

                var options = new ReportOptions();
                var periodStart = new DateTime(number("taxYear"), 4, 6);
                options.Initialise(app + "\\Reports\\", company + "\\DATA.MDB", "",
                    (Output_Destination)Enum.Parse(typeof(Output_Destination), settings["destination"]),
                    Output_FileType.PDF, 1, false, false, periodStart, periodStart.AddYears(1).AddDays(-1),
                    periodStart, periodStart, SortOrder.Code, number("weekNo"), number("monthNo"), 0, 0, false,
                    number("taxYear"), 0, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart, periodStart,
                    LetterCategory.All_Letters, company, app + "\\", number("taxYear"), "", app, number("operator"),
                    number("company"), settings["companyName"]);
                options.PayrollProduct = (Product)Enum.Parse(typeof(Product), settings["product"]);
                Fill(options, root.Element("ReportOptions"), folders);
                foreach (var entry in batch)
                    options.AddIncludedCompanyToBatch(entry.Key, entry.Value);
                if (root.Elements("DynamicParameter").Any())
                    options.DynamicParameters = Parameters(root);
                var prerequisites = new ReportPrerequisites();
                prerequisites.Initialise(options.CompanyDBPath);
                Console.WriteLine("options: {0} {1}, tax year {2}, week {3}, month {4}, {5}, layouts {6}", options.PayrollProduct, options.CompanyDBPath,
                    options.TaxYear, options.WeekNo, options.MonthNo, options.OutputDestination, options.RDLCLocation);
                foreach (DynamicParameter parameter in options.DynamicParameters ?? new DynamicParameters())
                    Console.WriteLine("DynamicParameter {0}: {1}", parameter.Name, parameter.Value);

                var exports = new List<string>();
                // The payroll application is a windows program: its thread has the WinForms
                // synchronization context, to which the publishers' workers report back.
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                answering = AnswerDialogs(root, Path.Combine(Path.GetDirectoryName(input), "out"), exports);
                var engine = new ReportEngine.Engine();
                engine.Initialise(number("id"), type, ref prerequisites, ref options, settings["name"], "", 0);
                IReport report = null;
                try
                {
                    report = engine.GetReport();
                    Console.WriteLine("GetReport: {0}", report == null ? "no page list for report " + settings["id"] : report.GetType().FullName);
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
                    // E32-sys.mdb's DefaultReportTable row for the id cannot be read here (Mono has no
                    // OleDb): the input's <DefaultReportTable> stands in for it, its pages going to the
                    // product's MakeReport and the row to the report's entry, as GetReport would.
                    var row = root.Element("DefaultReportTable") ?? new XElement("DefaultReportTable");
                    var pages = Enumerable.Range(1, 10).Select(i => (string)row.Attribute("Page" + i)).Where(p => !string.IsNullOrWhiteSpace(p)).ToList();
                    try
                    {
                        report = new ReportFactoryController(number("id"), options.LibraryId, type, prerequisites, options, settings["name"], "", 0).MakeReport(pages);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("MakeReport: Error {0}: {1}", e.GetType().Name, e.Message);
                    }
                    if (report == null)
                    {
                        Console.WriteLine("no report for the pages \"{0}\"", string.Join(", ", pages));
                        return 2;
                    }
                    // The entry MakeReport's read makes (its read logs "OleDb is not implemented"), with the row's fields.
                    var entry = new ReportTableEntry(number("id"), options.ApplicationPath.Trim() + "\\E32-sys.mdb",
                        options.PayrollProduct == Product.ReportAccess ? "DefaultReportTableBasics" : "DefaultReportTable");
                    foreach (var field in row.Attributes())
                        typeof(ReportTableEntry).GetProperty(field.Name.LocalName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(entry, field.Value, null);
                    ((AbstractReport)report).ReportEntry = entry;
                    Console.WriteLine("DefaultReportTable row (from the input): {0} -> MakeReport: {1} ({2}, \"{3}\"), pages {4}, page {5}", string.Join(", ", pages),
                        report.GetType().FullName, report.Type, report.EarnieReportDescription, string.Join(", ", report.Pages), options.Page);
                }
                Fill(report, root.Element("Report"), folders);
                var progress = new List<int>();
                report.PercentComplete += (percent, r, destination, format) => progress.Add(percent);
                var export = options.OutputDestination == Output_Destination.Export;
                try
                {
                    var produced = export ? engine.ExportReport(report) : engine.ProcessReport(report, null);
                    Console.WriteLine("{0}: {1}, {2} viewer(s), progress {3}", export ? "ExportReport" : "ProcessReport", produced, report.Viewers.Count, string.Join(" ", progress));
                    if (produced && report.Viewers.Count > 0)
                    {
                        // On screen the payroll application hosts the product's viewer control, which
                        // flushes the log from Error up: what is logged so far goes to the log first.
                        Logger.Instance.Flush(options.ErrorLogPath, Logger.LogType.logDEBUG, true);
                        var control = new ReportEngine.UserControls.ReportViewerControl { Dock = DockStyle.Fill };
                        var form = new Form { Text = report.EarnieReportDescription, Size = new System.Drawing.Size(1000, 560) };
                        form.Controls.Add(control);
                        control.Initialise(report, null, null);
                        control.ShowReport();
                        form.Show();
                        Console.WriteLine("ReportViewerControl.ShowReport: tabs {0}", string.Join(", ", report.Viewers.Select(v => v.LocalReport.DisplayName)));
                        Viewer(root.Element("viewer"), control, Path.Combine(Path.GetDirectoryName(input), "out"), folders);
                    }
                    else if (produced && ((AbstractReport)report).IsAdvancedReport)
                    {
                        // An advanced (.rdlx) report is shown in the product's advanced viewer control.
                        var control = new ReportEngine.Product.UserControls.AdvancedReportViewerControlContainer { Dock = DockStyle.Fill };
                        var form = new Form { Text = report.EarnieReportDescription, Size = new System.Drawing.Size(1000, 560) };
                        form.Controls.Add(control);
                        control.Initialise(report);
                        control.ShowReport();
                        form.Show();
                        Console.WriteLine("AdvancedReportViewerControlContainer.ShowReport: {0}", ((AbstractReport)report).AdvancedReport);
                        Viewer(root.Element("viewer"), control, Path.Combine(Path.GetDirectoryName(input), "out"), folders);
                    }
                    if (engine.OpenSpaceFileNames != null)
                        Console.WriteLine("Engine.OpenSpaceFileNames: {0}", string.Join(", ", engine.OpenSpaceFileNames.ToArray()));
                    if (((AbstractReport)report).MyEpayWindowFileNames != null)
                        Console.WriteLine("MyEpayWindowFileNames: {0}", string.Join(", ", ((AbstractReport)report).MyEpayWindowFileNames));
                }
                catch (Exception e)
                {
                    Console.WriteLine("ProcessReport: Error {0}: {1}", e.GetType().Name, e.Message);
                }
                foreach (var error in options.ReportPackErrors)
                    Console.WriteLine("ReportPackErrors: " + error);
                engine.DestroyReport(report);
                Console.WriteLine("DestroyReport: done");

                foreach (var file in exports)
                {
                    Console.WriteLine("export {0}: {1}", file, File.Exists(file) ? new FileInfo(file).Length + " bytes" : "not written");
                    // The plain PDF rendering keeps its text lines readable: print what reached it.
                    var text = File.Exists(file) ? File.ReadAllText(file, Encoding.GetEncoding("ISO-8859-1")) : "";
                    if (text.Contains("/Encrypt"))
                        Console.WriteLine("  | (encrypted)");
                    else
                        foreach (Match line in Regex.Matches(text, @"\(((?:\\.|[^\\)])*)\) Tj"))
                            Console.WriteLine("  | " + Regex.Replace(line.Groups[1].Value, @"\\(.)", "$1"));
                }
                Logger.Instance.Flush(options.ErrorLogPath, Logger.LogType.logDEBUG, true);
                var written = Directory.GetFiles(work, "*", SearchOption.AllDirectories).Where(f => !copied.ContainsKey(f) || copied[f] != File.GetLastWriteTimeUtc(f)).ToList();
                if (type == ReportType.Banking)
                {
                    var bank = Path.GetFullPath(new ExportController().GetBACSLocation(options.ApplicationPath, options.CompanyID, options.ReportPackBACSOutputLocation));
                    var files = written.Where(f => Path.GetDirectoryName(f) == bank.TrimEnd('/') && !f.EndsWith(".xml")).Select(Path.GetFileName).ToList();
                    Console.WriteLine("bank file (page 2 {0}) in {1}: {2}", report.Pages.Count > 1 ? report.Pages[1] : "missing", bank, files.Count > 0 ? string.Join(", ", files) : "none written");
                }
                foreach (var file in written)
                {
                    Console.WriteLine("written in the copy: {0} ({1} bytes)", file.Substring(work.Length + 1), new FileInfo(file).Length);
                    if (file.EndsWith(".xml"))
                        Console.WriteLine("  | " + string.Join(", ", XElement.Load(file).Elements().Select(e => e.Name.LocalName + " " + e.Value)));
                    if (file.EndsWith("log.txt"))
                        foreach (var entry in File.ReadAllLines(file).Where(l => l.Length > 20).GroupBy(l => l.Substring(20)))
                            Console.WriteLine("  | {0} x {1}", entry.Count(), entry.Key);
                }
                answering.Stop();
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Namespace.StartsWith("ReportEngine")).ToList())
                    Console.WriteLine("form left open: {0} \"{1}\": {2}", form.GetType().Name, form.Text, string.Join(", ", All(form).OfType<TextBox>()
                        .Where(t => t.Text != "" && !t.UseSystemPasswordChar && t.PasswordChar == '\0').Select(t => t.Name + " \"" + t.Text + "\"")));
                var pdfs = written.Where(f => f.EndsWith(".pdf")).ToList();
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                Mail(root.Element("mail"), pdfs, Path.Combine(Path.GetDirectoryName(input), "out", "mail"));
                var portal = root.Element("OpenSpace");
                if (portal != null)
                {
                    // The payroll application uploads the published files to the company's OpenSpace client.
                    foreach (var file in pdfs)
                        portal.Element("Client").Add(new XElement("Document", new XAttribute("Path", file), new XAttribute("Name", Path.GetFileNameWithoutExtension(file)),
                            new XAttribute("Description", Path.GetFileNameWithoutExtension(file))));
                    portal.Save(Path.Combine(work, "openspace.xml"));
                    Console.WriteLine("openspace-upload of {0} file(s): exit {1}", pdfs.Count, OpenSpaceCommands.Upload(new[] { Path.Combine(work, "openspace.xml") }));
                }
                var mepw = root.Element("MyePayWindow");
                if (mepw != null)
                {
                    // The payroll application hands the publish folder to MyePayWindow's documents upload.
                    var json = Newtonsoft.Json.Linq.JObject.Parse(mepw.Value);
                    json["documentsFolder"] = pdfs.Count > 0 ? Path.GetDirectoryName(pdfs[0]) : Path.Combine(work, "none");
                    File.WriteAllText(Path.Combine(work, "mepw.json"), json.ToString());
                    Console.WriteLine("mepw-publish of {0}: exit {1}", json["documentsFolder"], MepwCommands.Publish(new[] { Path.Combine(work, "mepw.json") }));
                }
                return 0;
            }
            finally
            {
                if (answering != null)
                    answering.Stop();
                Environment.CurrentDirectory = current;
                if (Directory.Exists(work))
                    Directory.Delete(work, true);
                Console.WriteLine("removed the run's copy {0}", work);
            }
        }

        /// <summary>
        /// The DynamicParameters the payroll application passes: a &lt;DynamicParameter Name Value/&gt;
        /// holds a value (of the .NET type its Type attribute names, e.g. Boolean, else a string);
        /// one holding an element holds an object of the ReportEngineCommon class of that name, filled as a COM client fills it: attributes set as properties, each child
        /// element made the same way and handed to the object's Add... method that takes it.
        /// </summary>
        private static DynamicParameters Parameters(XElement input)
        {
            Func<XElement, object> make = null;
            make = element =>
            {
                var type = typeof(DynamicParameters).Assembly.GetTypes().First(t => t.IsPublic && t.Name == element.Name.LocalName);
                var item = Activator.CreateInstance(type);
                Fill(item, element, value => value);
                foreach (var child in element.Elements().Select(make))
                    type.GetMethods().First(m => m.Name.StartsWith("Add") && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == child.GetType())
                        .Invoke(item, new[] { child });
                return item;
            };
            var parameters = new DynamicParameters();
            foreach (var parameter in input.Elements("DynamicParameter"))
            {
                var value = parameter.HasElements ? make(parameter.Elements().First()) : (string)parameter.Attribute("Value");
                if (parameter.Attribute("Type") != null)
                    value = Convert.ChangeType(value, Type.GetType("System." + (string)parameter.Attribute("Type")), CultureInfo.InvariantCulture);
                parameters.Add(new DynamicParameter((string)parameter.Attribute("Name"), (string)parameter.Attribute("Description") ?? "", value, value));
            }
            return parameters;
        }

        private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// The user's steps in the viewer form, &lt;viewer&gt;'s children in order: &lt;screenshot
        /// file/&gt; saves the screen in <paramref name="folder"/>; &lt;click
        /// button/&gt; clicks a viewer toolbar button by its tool tip (Print, Export) or a button of
        /// the control by name or text; &lt;call method args/&gt; calls the control's method as the
        /// payroll application does (arguments separated by "|") and prints what it returns.
        /// </summary>
        private static void Viewer(XElement steps, Control control, string folder, Func<string, string> folders)
        {
            Action pump = () =>
            {
                for (var end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
            };
            pump();
            foreach (var step in steps == null ? new XElement[0] : steps.Elements())
            {
                var name = (string)step.Attribute("button") ?? (string)step.Attribute("method") ?? (string)step.Attribute("file");
                if (step.Name == "screenshot")
                {
                    Directory.CreateDirectory(folder);
                    var bounds = Screen.PrimaryScreen.Bounds;
                    using (var bitmap = new Bitmap(bounds.Width, bounds.Height))
                    {
                        using (var g = Graphics.FromImage(bitmap))
                            g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                        bitmap.Save(Path.Combine(folder, name), System.Drawing.Imaging.ImageFormat.Png);
                    }
                    Console.WriteLine("viewer: screenshot {0}", Path.Combine(folder, name));
                }
                else if (step.Name == "click")
                {
                    var item = All(control).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.ToolTipText == name);
                    Console.WriteLine("viewer: click {0}", name);
                    try
                    {
                        if (item != null)
                            item.PerformClick();
                        else
                            All(control).OfType<Button>().First(b => b.Name == name || b.Text.Replace("&", "") == name).PerformClick();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("viewer: {0} Error {1}: {2} in {3}", name, e.GetType().Name, e.Message, new System.Diagnostics.StackTrace(e).GetFrames()
                            .Select(f => f.GetMethod()).Where(m => m.DeclaringType.Namespace.StartsWith("ReportEngine")).Select(m => m.DeclaringType.Name + "." + m.Name).FirstOrDefault());
                    }
                }
                else
                {
                    var values = folders((string)step.Attribute("args") ?? "").Split('|').Where(a => a != "").ToArray();
                    var method = control.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == values.Length);
                    var arguments = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, values[i])
                        : Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                    Console.WriteLine("viewer: {0}({1}) -> {2}", name, string.Join(", ", values), method.Invoke(control, arguments) ?? "done");
                }
                pump();
            }
        }

        /// <summary>
        /// The payroll application's part after an export for e-mail: each PDF the run wrote goes
        /// out through the project's EmailController.Send (vbSendMail) to the input's &lt;mail
        /// server port user password&gt;, the message's fields from its &lt;EmailMessage/&gt;. The
        /// SMTP listener, Debian's aiosmtpd keeping each message in the Maildir
        /// <paramref name="maildir"/>, is started there unless one is running; then what it kept is printed.
        /// </summary>
        private static void Mail(XElement mail, List<string> files, string maildir)
        {
            if (mail == null)
                return;
            var server = (string)mail.Attribute("server");
            var port = (string)mail.Attribute("port");
            Func<bool> listening = () =>
            {
                try
                {
                    using (new System.Net.Sockets.TcpClient(server, int.Parse(port)))
                        return true;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return false;
                }
            };
            System.Diagnostics.Process listener = null;
            if (!listening())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(maildir));
                listener = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3",
                    string.Format("-m aiosmtpd -n -l {0}:{1} -c aiosmtpd.handlers.Mailbox \"{2}\"", server, port, maildir)) { UseShellExecute = false });
                for (var end = DateTime.Now.AddSeconds(10); !listening() && DateTime.Now < end; )
                    System.Threading.Thread.Sleep(100);
                Console.WriteLine("SMTP listener started at {0}:{1}, Maildir {2}", server, port, maildir);
            }
            try
            {
                var kept = Directory.Exists(Path.Combine(maildir, "new")) ? Directory.GetFiles(Path.Combine(maildir, "new")).ToList() : new List<string>();
                var controller = new EmailController();
                controller.UpdateEmailStatus += message => Console.WriteLine("EmailController: " + message);
                controller.EmailProcessComplete += (employee, success, message) => Console.WriteLine("EmailProcessComplete: {0} {1}", success, message);
                foreach (var file in files)
                {
                    var message = new EmailMessage { AttachmentPath = file };
                    Fill(message, mail.Element("EmailMessage"), value => value);
                    controller.Send((string)mail.Attribute("user"), (string)mail.Attribute("password"), server, port, message);
                }
                System.Threading.Thread.Sleep(500);
                foreach (var received in Directory.Exists(Path.Combine(maildir, "new")) ? Directory.GetFiles(Path.Combine(maildir, "new")).Except(kept) : new string[0])
                    Console.WriteLine("received by the listener: {0}", string.Join("; ", File.ReadAllLines(received)
                        .Where(l => Regex.IsMatch(l, "^(From|To|Subject):|filename=")).Select(l => l.Trim())));
            }
            finally
            {
                if (listener != null && !listener.HasExited)
                {
                    listener.Kill();
                    listener.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Sets the element's attributes as the target's properties, as a COM client sets them
        /// ({applicationFolder} and {companyFolder} in a value name the run's folders).
        /// </summary>
        private static void Fill(object target, XElement element, Func<string, string> folders)
        {
            foreach (var attribute in element == null ? new XAttribute[0] : element.Attributes())
            {
                var property = target.GetType().GetProperty(attribute.Name.LocalName);
                var value = folders(attribute.Value);
                property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value)
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
            }
        }

        /// <summary>
        /// The user's part: every modal form the run shows is printed and answered with its own
        /// buttons. An &lt;answer form="FormClass" control="option or text" click="button"/&gt; in
        /// the input names what to choose or type in the form's named controls before the button
        /// (else the form's accept button) is clicked; an option the form does not offer (a value
        /// not in its list, or a disabled or hidden control), or the form shown again after its own
        /// check refused the answer, is answered with Cancel. A save
        /// dialog keeps the file name the code gives it and saves in <paramref name="folder"/>;
        /// message boxes get their first button.
        /// </summary>
        private static Timer AnswerDialogs(XElement input, string folder, List<string> exports)
        {
            var answers = input.Elements("answer").ToDictionary(a => (string)a.Attribute("form"));
            var answered = new HashSet<Form>();
            Func<Control, IEnumerable<Control>> all = null;
            all = control => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c)));
            Func<Form, string, Button> button = (form, name) => all(form).OfType<Button>().FirstOrDefault(b => b.Name == name || b.Text.Replace("&", "") == name);
            var elsewhere = new HashSet<Form>();
            Action<Form> answerForm = form =>
            {
                var said = new List<string>();
                var message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (message != null)
                    said.Add("\"" + message.GetValue(form) + "\"");
                XElement answer;
                var click = form.AcceptButton as Button ?? button(form, "OK") ?? all(form).OfType<Button>().FirstOrDefault();
                if (!answered.Add(form))
                {
                    said.Add("shown again");
                    click = form.CancelButton as Button ?? button(form, "Cancel");
                }
                else if (answers.TryGetValue(form.GetType().Name, out answer))
                {
                    click = button(form, (string)answer.Attribute("click") ?? "") ?? click;
                    foreach (var value in answer.Attributes().Where(a => a.Name != "form" && a.Name != "click"))
                    {
                        var control = form.Controls.Find(value.Name.LocalName, true).First();
                        var box = control as ComboBox;
                        var offered = box == null ? new List<string>() : box.Items.Cast<object>().Select(box.GetItemText).ToList();
                        // A user can only use an enabled, visible control.
                        if (!control.Enabled || !control.Visible || box != null && !offered.Contains(value.Value))
                        {
                            said.Add(control.Name + " \"" + value.Value + "\" not offered (" + (!control.Enabled ? "disabled" : !control.Visible ? "hidden" : string.Join(", ", offered)) + ")");
                            click = form.CancelButton as Button ?? button(form, "Cancel");
                            break;
                        }
                        if (box != null)
                            box.SelectedIndex = offered.IndexOf(value.Value);
                        else if (control is CheckBox)
                            ((CheckBox)control).Checked = bool.Parse(value.Value);
                        else
                            control.Text = value.Value;
                        var secret = control is TextBox && (((TextBox)control).UseSystemPasswordChar || ((TextBox)control).PasswordChar != '\0');
                        said.Add(control.Name + " " + (secret ? "typed (" + value.Value.Length + " characters)" : "\"" + value.Value + "\""));
                    }
                }
                else if (form.GetType().DeclaringType == typeof(CommonDialog) && all(form).OfType<ComboBox>().Any(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                {
                    var fileNameBox = all(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    Directory.CreateDirectory(folder);
                    said.Add("file name \"" + fileNameBox.Text + "\", saved in " + folder);
                    fileNameBox.Text = Path.Combine(folder, fileNameBox.Text);
                    exports.Add(fileNameBox.Text);
                }
                Console.WriteLine("dialog {0} \"{1}\": {2} -> {3}", form.GetType().Name, form.Text, string.Join("; ", said), click.Text.Replace("&", ""));
                form.BeginInvoke((Action)click.PerformClick);
            };
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // The publishers' progress form closes itself when their work ends.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is ReportEngine.Common.Forms.ProgressForm));
                if (form == null || form.DialogResult != DialogResult.None)
                    return;
                // A form a worker thread shows is answered on that thread.
                if (!form.InvokeRequired)
                    answerForm(form);
                else if (elsewhere.Add(form))
                    form.BeginInvoke(answerForm, form);
            };
            timer.Start();
            return timer;
        }
    }
}
