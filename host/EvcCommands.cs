/*
 * Runs the payroll EVC jobs (submission, opt-in management, employee delete, subject access
 * request and string encryption) from the command line against a local server, and answers their
 * Windows Forms dialogs with no user at the screen. Each job command parses a JSON input file,
 * picks the submission mode and populates model objects from the JSON. It then starts a server
 * unless one cannot be started, and runs the controller while a FormDriver timer handles each
 * dialog that opens. FormDriver's ticks run on the UI thread only while a message loop pumps, such
 * as the loop of a controller's modal dialog. Submit, opt-in and delete then print the errors, the
 * server's store file and the employer's local submissions folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Host
{
    /// <summary>
    /// The EVC publisher jobs, as the payroll application runs them, against the EVC
    /// replacement server (stubs/EvcServer). The server is started in-process on the port the
    /// EVC settings file names, keeping its store in evc-server-store.json, unless one is running
    /// already; with --server-down its API answers 503 Service Unavailable.
    /// </summary>
    public static class EvcCommands
    {
        /// <summary>
        /// Relative to the current directory; the same path is handed to the server and read back
        /// by PrintStore.
        /// </summary>
        private const string StoreFile = "evc-server-store.json";

        /// <summary>evc-submit &lt;input.json&gt; [--server-down]: employer, employees, pay periods, year-to-dates.</summary>
        public static int Submit(string[] args)
        {
            // Invalid JSON throws here and is not caught, so the command fails before any
            // controller or server exists.
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var controller = new EVCPublisherController();
            controller.Initialize(Mode(input), true, false);
            // StartServer returns null when it falls back to an already running server, and a
            // using block accepts null and skips Dispose; disposal runs in reverse, so the
            // driver's timer stops before the server is disposed.
            using (StartServer(controller, args.Contains("--server-down")))
            using (new FormDriver())
            {
                // A missing "employer" gives a null JObject, and Fill then throws on it.
                Fill(controller.Employer, (JObject)input["employer"]);
                // Absent "employees", "payPeriods" or "yearToDates" lists count as empty rather
                // than failing.
                foreach (JObject employee in input["employees"] ?? new JArray())
                    controller.AddEmployee(Fill(new EVCEmployee(), employee));
                foreach (JObject payPeriod in input["payPeriods"] ?? new JArray())
                {
                    var item = Fill(new EVCEmployeePayPeriod(), payPeriod);
                    // The pay elements are read separately from the nested path; if
                    // "payPeriodDetails" or "payElements" is absent, the chain yields null and the
                    // list left by Fill is kept.
                    item.PayPeriodDetails.PayElements = payPeriod["payPeriodDetails"]?["payElements"]?.ToObject<List<EVCEmployeePayPeriodPayElement>>() ?? item.PayPeriodDetails.PayElements;
                    controller.AddEmployeePayPeriod(item);
                }
                foreach (JObject yearToDate in input["yearToDates"] ?? new JArray())
                    controller.AddEmployeeYearToDate(Fill(new EVCEmployeeYearToDate(), yearToDate));

                Console.WriteLine($"Dialog result: {controller.SendSubmission(null)}");
                PrintErrors(controller);
                // Called while the driver is still running, so any dialog ShowErrors opens is also
                // answered and closed.
                controller.ShowErrors();
            }
            // Runs after both using blocks, so the server has been disposed and no dialog is left
            // open.
            PrintStore();
            PrintCache(controller.Employer.EmployerId);
            return 0;
        }

        /// <summary>
        /// evc-optin &lt;input.json&gt;: the management grid with the input's employers; the
        /// employer named by "switch" is opted in or out from its row's button. The payroll
        /// application's own values for each employer, which are not in its JSON, are
        /// "employeeCount" and "wrOptInChangedDate".
        /// </summary>
        public static int OptIn(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var controller = new EVCManagementController();
            controller.Initialize(Mode(input), true, false);
            // Prints each employer the controller reports as updated, with the change date in
            // universal sortable form.
            controller.OnEmployerUpdate += employer =>
                Console.WriteLine($"OnEmployerUpdate: {employer.EmployerId} {employer.OptInOptOutStatusText} ({employer.WROptInChangedDate:u})");
            // ToList forces the Select, so every employer is added to the controller now, before
            // the server starts or the dialog opens.
            var employers = input["employers"].Select(e =>
            {
                var employer = Fill(new EVCEmployer(), (JObject)e);
                // Missing values default to 0 employees and DateTime.MinValue for the change date.
                employer.EmployeeCount = (int?)e["employeeCount"] ?? 0;
                employer.WROptInChangedDate = (DateTime?)e["wrOptInChangedDate"] ?? default(DateTime);
                return controller.AddEmployer(employer);
            }).ToList();
            using (StartServer(controller, args.Contains("--server-down")))
            using (new FormDriver { Switch = employers.FirstOrDefault(e => e.EmployerId == (string)input["switch"]) })
            {
                Console.WriteLine($"Dialog result: {controller.ShowDialog(null)}");
                PrintErrors(controller);
            }
            PrintStore();
            // A missing "switch" passes null, which PrintCache turns into the EVC_Submissions
            // folder itself.
            PrintCache((string)input["switch"]);
            return 0;
        }

        /// <summary>evc-delete &lt;input.json&gt;: deletes the input's employee (GDPR).</summary>
        public static int Delete(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var controller = new EVCEmployeeDeleteController();
            controller.Initialize(Mode(input), true, false);
            var employee = Fill(new EVCEmployee(), (JObject)input["employee"]);
            using (StartServer(controller, args.Contains("--server-down")))
            using (new FormDriver())
            {
                Console.WriteLine($"Dialog result: {controller.ShowDialog(employee)}");
                PrintErrors(controller);
            }
            PrintStore();
            PrintCache(employee.EmployerId);
            return 0;
        }

        /// <summary>evc-sar &lt;input.json&gt;: subject access request for the input's employee.</summary>
        public static int Sar(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var controller = new EVCEmployeeSARController();
            // Unlike the other jobs, the SAR controller is initialized with two arguments, and
            // this command prints no store or cache afterwards.
            controller.Initialize(Mode(input), false);
            using (StartServer(controller, args.Contains("--server-down")))
            using (new FormDriver())
            {
                Console.WriteLine($"Dialog result: {controller.ShowDialog(Fill(new EVCEmployeeSAR(), (JObject)input["employee"]))}");
                PrintErrors(controller);
            }
            return 0;
        }

        /// <summary>
        /// evc-encrypt &lt;value&gt; [--decrypt]: EncryptString of a settings value, then DecryptString
        /// of the result; with --decrypt the value is taken as an encrypted one and decrypted.
        /// </summary>
        public static int Encrypt(string[] args)
        {
            var publisher = new EVCPublisherController();
            var value = Program.Arg(args, 0);
            try
            {
                // Without --decrypt the value makes a round trip: encrypted, printed, then
                // decrypted below.
                if (!args.Contains("--decrypt"))
                {
                    value = publisher.EncryptString(value);
                    Console.WriteLine("Encrypted: " + value);
                }
                Console.WriteLine("Decrypted: " + publisher.DecryptString(value));
                return 0;
            }
            catch (Exception ex)
            {
                // Catches a failure from either call; exit code 2 separates it from the 0 of
                // success.
                Console.WriteLine($"DecryptString failed: {ex.GetType().Name}: {ex.Message}");
                return 2;
            }
        }

        /// <summary>
        /// An absent "mode" means DevLive; otherwise Json.NET converts the token to the enum.
        /// </summary>
        private static SubmissionMode Mode(JObject input) =>
            input["mode"] == null ? SubmissionMode.DevLive : input["mode"].ToObject<SubmissionMode>();

        /// <summary>
        /// Serializes the JObject back to text and populates the existing instance, so properties
        /// the JSON leaves out keep their current values; returning the same item lets calls nest
        /// inside expressions.
        /// </summary>
        private static T Fill<T>(T item, JObject values)
        {
            JsonConvert.PopulateObject(values.ToString(), item);
            return item;
        }

        /// <summary>
        /// The server takes the port, client id and secret from the publisher's settings. If
        /// construction or Start throws for any reason, the already running server on that address
        /// is assumed and null is returned.
        /// </summary>
        private static IDisposable StartServer(EVCPublisher publisher, bool down)
        {
            try
            {
                var server = new EvcServer.EvcServer(publisher.BaseAddress.Port, publisher.AuthenticationServiceClientId,
                    publisher.AuthenticationServiceClientSecret, StoreFile) { Down = down, Log = Console.Out }.Start();
                Console.WriteLine($"EVC server: started on {publisher.BaseAddress}{(down ? " (down: its API answers 503)" : "")}");
                return server;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"EVC server: using the one running on {publisher.BaseAddress} ({ex.Message})");
                return null;
            }
        }

        /// <summary>
        /// Each DataErrors entry's key is also used to look up Items; a key 2 with messages "a" and
        /// "b" prints "Error: &lt;TypeAKA&gt;[2]: a; b".
        /// </summary>
        private static void PrintErrors(EVCPublisher publisher)
        {
            foreach (var error in publisher.Errors) Console.WriteLine($"Error: {error}");
            foreach (var error in publisher.DataErrors)
                Console.WriteLine($"Error: {publisher.Items[error.Key].TypeAKA}[{error.Key}]: {string.Join("; ", error.Value)}");
        }

        /// <summary>
        /// Each top-level property is a list of JSON objects. An item prints only its scalar
        /// properties, skipping nested objects, arrays, nulls and values whose text is "0":
        /// {"id":"E1","count":0,"name":null} prints "id=E1".
        /// </summary>
        private static void PrintStore()
        {
            if (!File.Exists(StoreFile)) return;
            var store = JObject.Parse(File.ReadAllText(StoreFile));
            Console.WriteLine($"Server holds ({Path.GetFullPath(StoreFile)}):");
            foreach (var list in store.Properties())
                foreach (var item in list.Value)
                    Console.WriteLine($"  {list.Name}: " + string.Join(", ", ((JObject)item).Properties()
                        .Where(p => p.Value.Type != JTokenType.Object && p.Value.Type != JTokenType.Array && p.Value.Type != JTokenType.Null && (string)p.Value != "0")
                        .Select(p => $"{p.Name}={p.Value}")));
        }

        /// <summary>
        /// Folders are keyed by employer id under EVC_Submissions; only the first 40 characters of
        /// each file are shown.
        /// </summary>
        private static void PrintCache(string employerId)
        {
            var folder = Path.Combine("EVC_Submissions", employerId ?? "");
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            Console.WriteLine($"Local cache {Path.GetFullPath(folder)}: {files.Length} file(s)");
            foreach (var file in files)
                Console.WriteLine($"  {Path.GetFileName(file)}: {new string(File.ReadAllText(file).Take(40).ToArray())}... (encrypted)");
        }

        /// <summary>
        /// Plays the user at the screen: prints each dialog the jobs open and closes it, answers
        /// message boxes with Yes/OK, previews the SAR report, and clicks the management grid's
        /// opt-in/out button for <see cref="Switch"/>.
        /// </summary>
        private class FormDriver : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer: its 300 ms ticks fire on the UI thread, so forms can be
            /// touched directly.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 300 };
            /// <summary>
            /// A form stays in OpenForms across ticks until its deferred Close runs; HashSet.Add
            /// returning false keeps it from being handled twice.
            /// </summary>
            private readonly HashSet<Form> handled = new HashSet<Form>();

            /// <summary>
            /// The employer whose row button is clicked in the management grid; null means no
            /// click.
            /// </summary>
            public EVCEmployer Switch { get; set; }

            public FormDriver()
            {
                timer.Tick += (s, e) => Tick();
                timer.Start();
            }

            /// <summary>
            /// Only stops the timer; forms still open afterwards are left alone.
            /// </summary>
            public void Dispose() => timer.Dispose();

            private void Tick()
            {
                // Snapshot with ToList, since clicking a button can close a form and change
                // OpenForms during the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is EVCProgressForm || !form.Visible || !handled.Add(form)) continue;
                    Console.WriteLine($"[{form.Text}]");
                    // The private msgbox_text field is read by reflection; forms without it yield
                    // null and print nothing, and line breaks are flattened to keep the text on
                    // one line.
                    var boxText = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                    if (boxText != null) Console.WriteLine("  " + boxText.ToString().Replace(Environment.NewLine, " "));
                    Print(form, "  ");
                    // Mnemonic ampersands are stripped, so "&Yes" matches "Yes".
                    var answer = Controls(form).OfType<Button>().FirstOrDefault(b => new[] { "Yes", "OK" }.Contains(b.Text.Replace("&", "")));
                    // Yes/OK is clicked only on forms whose type lives in the System.Windows.Forms
                    // namespace; other forms with such a button take the close path below.
                    if (answer != null && form.GetType().Namespace?.StartsWith("System.Windows.Forms") == true)
                    {
                        Console.WriteLine($"  -> {answer.Text.Replace("&", "")}");
                        answer.PerformClick();
                        continue;
                    }
                    // Pages are saved synchronously, before the preview is closed.
                    if (form is PrintPreviewDialog preview) SavePages(preview.Document);
                    // Run after this tick, so the dialogs they open are driven by later ticks.
                    form.BeginInvoke((Action)(() =>
                    {
                        // The management click and the SAR preview both run before Close, so the
                        // dialogs they open appear while the parent is still open.
                        if (form is EVCManagementForm && Switch != null) SwitchOptIn(form);
                        if (form is EVCEmployeeSARForm) Invoke(form, "PreviewButton_Click");
                        form.Close();
                    }));
                }
            }

            /// <summary>Clicks the opt-in/out button in the employer's grid row.</summary>
            private void SwitchOptIn(Form form)
            {
                // Takes the first grid and its first button column; First throws if no row has a
                // cell whose formatted value equals the employer's name.
                var grid = Controls(form).OfType<DataGridView>().First();
                var button = grid.Columns.OfType<DataGridViewButtonColumn>().First();
                var row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.FormattedValue, Switch.Name)));
                Console.WriteLine($"  -> click '{row.Cells[button.Index].FormattedValue}' for {Switch.Name}");
                // Calls the grid's protected OnCellContentClick with (column, row) indexes, which
                // raises CellContentClick as a user's click on that button would.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(button.Index, row.Index) });
            }

            /// <summary>
            /// Calls a private handler with the form as sender and empty event args; a missing
            /// handler name makes GetMethod return null and the call throw.
            /// </summary>
            private static void Invoke(Form form, string handler) =>
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

            /// <summary>
            /// Renders the previewed report's pages to evc-report-N.png, as a preview does (this
            /// machine has no printer for the preview dialog's own rendering).
            /// </summary>
            private static void SavePages(System.Drawing.Printing.PrintDocument document)
            {
                // Drives the document's print events directly: BeginPrint once, then PrintPage
                // until HasMorePages is false.
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                typeof(System.Drawing.Printing.PrintDocument).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new System.Drawing.Printing.PrintEventArgs() });
                var page = new System.Drawing.Rectangle(0, 0, 827, 1169);
                // Inflating by -50 on each side gives margin bounds of (50, 50, 727, 1069) inside
                // the 827 by 1169 page.
                var bounds = System.Drawing.Rectangle.Inflate(page, -50, -50);
                var more = true;
                for (var n = 1; more; n++)
                    using (var image = new System.Drawing.Bitmap(page.Width, page.Height))
                    using (var graphics = System.Drawing.Graphics.FromImage(image))
                    {
                        graphics.Clear(System.Drawing.Color.White);
                        // No page settings are passed, so the handler gets only the graphics,
                        // margin bounds and page bounds.
                        var e = new System.Drawing.Printing.PrintPageEventArgs(graphics, bounds, page, null);
                        typeof(System.Drawing.Printing.PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { e });
                        // Pages are numbered from 1, and existing files with the same name are
                        // overwritten.
                        var file = Path.GetFullPath($"evc-report-{n}.png");
                        image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                        Console.WriteLine($"  report page written: {file}");
                        more = e.HasMorePages;
                    }
            }

            /// <summary>
            /// Depth-first, each control followed by all of its descendants, so nested buttons and
            /// grids are found.
            /// </summary>
            private static IEnumerable<Control> Controls(Control parent) =>
                parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

            /// <summary>
            /// Grids print a header line and one line per row, using visible columns only, and are
            /// not descended into. Labels, text boxes and DevExpress editors with non-blank text
            /// print as name and text.
            /// </summary>
            private static void Print(Control parent, string indent)
            {
                foreach (Control control in parent.Controls)
                {
                    if (control is DataGridView grid)
                    {
                        Console.WriteLine(indent + string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText)));
                        foreach (DataGridViewRow row in grid.Rows)
                            Console.WriteLine(indent + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => c.FormattedValue)));
                        continue;
                    }
                    if ((control is Label || control is TextBoxBase || control is DevExpress.XtraEditors.BaseEdit) && !string.IsNullOrWhiteSpace(control.Text))
                        Console.WriteLine($"{indent}{control.Name}: {control.Text}");
                    // Editors are not descended into, so their inner controls are not printed a
                    // second time.
                    if (!(control is DevExpress.XtraEditors.BaseEdit)) Print(control, indent);
                }
            }
        }
    }
}
