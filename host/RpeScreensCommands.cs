using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.UI;
using RemotePayrollEntryComponents.UI.Helpers.Wrapper;

namespace Host
{
    /// <summary>
    /// Remote payroll entry screens: the remote user's own application (RPE.ShowAuth) and the
    /// COM wrappers the host payroll application shows. A user is played by the input's "Steps",
    /// run one by one on the message loop: Set (control Name, Text; with Cell and Row, a grid cell
    /// under that column caption; with Row alone, that grid row picked), Check (Name, Checked),
    /// Select (Name, Item: a tree node, a list view item, or a list's item), a click (Name, or a
    /// control's Text; posted, so a dialog it opens runs on),
    /// Date (a DateEdit's value), Screenshot (Path), Wait (ms), SignInUser (what the user types at
    /// the sign-in prompt from then on).
    /// "Index" picks the n-th control of that name. Every message box shown is printed.
    /// </summary>
    internal static class RpeScreensCommands
    {
        /// <summary>Jobs 1-5: the standalone application, from sign-in on, in a work folder holding its settings.</summary>
        public static int App(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            var workDir = Path.Combine(Path.GetTempPath(), (string)input["WorkDir"] ?? "rpe-app");
            Directory.CreateDirectory(workDir);
            foreach (var file in Directory.GetFiles((string)input["ConfigDir"]))
                File.Copy(file, Path.Combine(workDir, Path.GetFileName(file)), true);
            Environment.CurrentDirectory = workDir;
            RPE rpe = null;
            Run(() =>
            {
                var form = new Form { Text = "Remote Payroll Entry", Size = new Size(1280, 800), StartPosition = FormStartPosition.Manual };
                rpe = new RPE { Dock = DockStyle.Fill };
                form.Controls.Add(rpe);
                form.Show();
                rpe.ShowAuth();
            }, input["Steps"], () => rpe != null && rpe.ForceQuit,
                () => Console.WriteLine("work folder {0}: {1}", workDir, string.Join(", ", Directory.GetFiles(workDir).Select(Path.GetFileName).OrderBy(f => f))));
            return 0;
        }

        /// <summary>Job 6: ViewPayrollWrapper on an export file; the amend file is written on save.</summary>
        public static int ViewPayroll(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            var amendFile = Path.Combine(Path.GetTempPath(), (string)input["AmendFile"]);
            Environment.CurrentDirectory = (string)input["ConfigDir"];
            var wrapper = Window(new ViewPayrollWrapper(), input);
            wrapper.CloseButtonClickedEvent += () => Console.WriteLine("event: CloseButtonClicked");
            wrapper.FormClosedEvent += () => Console.WriteLine("event: FormClosed");
            Run(() => wrapper.ShowViewPayroll(false), input["Steps"], () => false, () =>
            {
                Console.WriteLine("harness {0}", wrapper.ID);
                wrapper.Dispose();
                Console.WriteLine("amend file {0}: {1}", amendFile, File.Exists(amendFile) ? "written" : "not written");
                if (!File.Exists(amendFile))
                    return;
                // The payroll reads the amend file back with the view's key.
                var c = new RemoteEntryPayrollModule.RemoteEntryPayrollController();
                c.MessageEvent += RpeCommands.PrintMessage;
                RpeCommands.PrintReadBack(amendFile, "payroll", c.LoadPayrollFromFile(amendFile, (string)input["Key"])?.Periods);
            }, () =>
            {
                wrapper.Initialise((string)input["OpenFile"], amendFile, (bool)input["EditingEnabled"], (string)input["Key"]);
                foreach (var note in input["Notes"] ?? new JArray())
                    wrapper.AddTabPageNoteForAmendEmployees((string)note["Page"], (string)note["Note"]);
            });
            return 0;
        }

        /// <summary>
        /// Job 7: ProvisionUserWrapper (or, with "Wrapper": "ProgressManagerWrapper", the second
        /// entry class for the same screen): link and unlink remote users per frequency, resend
        /// their sign-in details.
        /// </summary>
        public static int Provision(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            var pid = Pid(input);
            dynamic wrapper = null;
            Action<string, string, PayFrequency, string> saved = (name, email, frequency, payrollEmail) => Console.WriteLine("event: {0} {1} {2} {3}", name, email, frequency, payrollEmail);
            Run(() =>
            {
                if ((string)input["Wrapper"] == "ProgressManagerWrapper")
                {
                    var pm = Window(new ProgressManagerWrapper(), input);
                    pm.ProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved("ProvisionedFrequencySaved", email, frequency, payrollEmail);
                    pm.UnProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved("UnProvisionedFrequencySaved", email, frequency, payrollEmail);
                    wrapper = pm;
                }
                else
                {
                    var pu = Window(new ProvisionUserWrapper(), input);
                    pu.ProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved("ProvisionedFrequencySaved", email, frequency, payrollEmail);
                    pu.UnProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved("UnProvisionedFrequencySaved", email, frequency, payrollEmail);
                    wrapper = pu;
                }
                wrapper.Initialise((string)input["ConfigDir"], pid, (string)input["ProductCode"], (string)input["LicenceKey"], (int)input["CompanyRefNo"],
                    (string)input["PayeRef"], (string)input["CompanyName"]);
                foreach (var row in input["Frequencies"])
                    wrapper.AddPayFrequency(row["Frequency"].ToObject<PayFrequency>(), (bool)row["Available"], (string)row["Email"]);
                wrapper.ShowProvisionUsers(false);
            }, input["Steps"], () => false, () =>
            {
                Console.WriteLine("Dirty: {0}, RemotePayrollId: {1}", wrapper.Dirty, wrapper.RemotePayrollId);
                wrapper.Dispose();
            });
            return 0;
        }

        /// <summary>
        /// Job 8: ConfigureTimesheetWrapper: the timesheet layout back to the host. With a
        /// ConfigFile the host keeps its layouts in that file: the input's Frequency is read from
        /// it first, OK or Save writes the layout back, and an optional Delete removes a frequency.
        /// </summary>
        public static int TimesheetConfig(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            var file = input["ConfigFile"] == null ? null : Path.Combine(Path.GetTempPath(), (string)input["ConfigFile"]);
            var c = new RemoteEntryPayrollModule.RemoteEntryPayrollController();
            c.MessageEvent += RpeCommands.PrintMessage;
            ConfigureTimesheetWrapper wrapper = null;
            Action save = () => { if (file != null) Console.WriteLine("saved to {0}: {1}", file, c.SaveTimesheetConfigurationToFile_VB6(wrapper.TSConfig, file)); };
            Run(() =>
            {
                wrapper = Window(new ConfigureTimesheetWrapper(), input);
                wrapper.SaveClickedEvent += () => { Console.WriteLine("event: SaveClicked"); save(); };
                wrapper.OKClickedEvent += () => { Console.WriteLine("event: OKClicked"); save(); };
                var config = file == null ? null : c.LoadTimesheetConfigurationFromFile_VB6(file, (string)input["Frequency"]);
                if (file != null)
                    Console.WriteLine("layout {0} in {1}: {2}", input["Frequency"], file, config == null ? "none, the input's is shown" : Fields(config));
                wrapper.SetTSConfig(config ?? input["TimesheetConfiguration"].ToObject<TimesheetConfiguration>());
                wrapper.ResetAvailableFields();
                foreach (var field in input["AvailableFields"] ?? new JArray())
                    wrapper.AddAvailableField(field.ToObject<TimesheetField>());
                wrapper.AddDefaultFields();
                wrapper.AllowRemovalOfFieldsFromTimesheet = (bool?)input["AllowRemovalOfFieldsFromTimesheet"] ?? false;
                wrapper.Initialise();
                wrapper.ShowConfigureTimesheet(false);
            }, input["Steps"], () => false, () =>
            {
                var config = wrapper.TSConfig;
                Console.WriteLine("IsDirty: {0}", wrapper.IsDirty);
                Console.WriteLine("TSConfig: {0}", config == null ? "none" : Fields(config));
                wrapper.Dispose();
                if (file == null)
                    return;
                Func<string> layouts = () => string.Join("; ", c.LoadTimesheetConfigurationsFromFile(file).Select(t => t.PayFrequency + ": " + Fields(t)).DefaultIfEmpty("no layouts"));
                Console.WriteLine("{0} holds: {1}", file, layouts());
                if (input["Delete"] == null)
                    return;
                c.DeleteTimesheetConfiguration(file, (string)input["Delete"]);
                Console.WriteLine("deleted {0}; {1} holds: {2}", input["Delete"], file, layouts());
            });
            return 0;
        }

        private static string Fields(TimesheetConfiguration config)
        {
            return string.Join(", ", (config.TimesheetFields ?? new List<TimesheetField>()).Select(f => f.ColumnAlias));
        }

        /// <summary>Job 8: EnterPassPhraseDialogWrapper, for a new pass phrase or for a file.</summary>
        public static int PassPhrase(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            EnterPassPhraseDialogWrapper wrapper = null;
            Run(() =>
            {
                wrapper = Window(new EnterPassPhraseDialogWrapper(), input);
                wrapper.PasswordValidatedEvent += () => Console.WriteLine("event: PasswordValidated, success {0}, pass phrase {1}", wrapper.GetAuthSuccess(), wrapper.GetPassword());
                if (input["File"] == null)
                    wrapper.Initialise_ForPasswordSet();
                else
                    wrapper.Initialise_ForFile((string)input["File"]);
                wrapper.ShowEnterPassPhraseDialogBox(false);
            }, input["Steps"], () => false, () =>
            {
                wrapper.Dispose();
            });
            return 0;
        }

        /// <summary>Job 8: GenericRadioButtonPickerWrapper: the items picked back to the host.</summary>
        public static int Picker(string[] args)
        {
            var input = Open(Program.Arg(args, 0));
            GenericRadioButtonPickerWrapper wrapper = null;
            Run(() =>
            {
                wrapper = Window(new GenericRadioButtonPickerWrapper(), input);
                wrapper.ItemsSelectedEvent += () => Console.WriteLine("event: ItemsSelected: {0}", string.Join(", ", wrapper.GetSelectedItems() ?? new string[0]));
                wrapper.Initialise((string)input["List"], (bool)input["MultiSelect"]);
                wrapper.Caption = (string)input["Caption"];
                wrapper.ShowForm(false);
            }, input["Steps"], () => false, () =>
            {
                wrapper.Dispose();
            });
            return 0;
        }

        /// <summary>The input's PID, else the PID of the signed-in user's payroll of the input's company name.</summary>
        private static string Pid(JObject input)
        {
            var pid = (string)input["PID"];
            var c = new RemoteEntryPayrollModule.RemoteEntryPayrollController();
            if (string.IsNullOrEmpty(pid) && c.LoadRPESettingsFromDirectory((string)input["ConfigDir"], false, false))
                pid = c.PayrollAPI.GetPayrollsAsync().Result?.FirstOrDefault(p => p.Name == (string)input["CompanyName"])?.PID ?? "";
            return pid;
        }

        /// <summary>The window's optional title and size, as the host sets them before Initialise.</summary>
        private static T Window<T>(T wrapper, JObject input) where T : BaseWrapper
        {
            if (input["Title"] != null) wrapper.Title = (string)input["Title"];
            if (input["Width"] != null) wrapper.Width = (int)input["Width"];
            if (input["Height"] != null) wrapper.Height = (int)input["Height"];
            return wrapper;
        }

        private static JObject Open(string path)
        {
            var input = JObject.Parse(File.ReadAllText(path));
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            foreach (var name in new[] { "ConfigDir", "OpenFile", "File" })
                if (input[name] != null)
                    input[name] = Path.Combine(dir, (string)input[name]);
            Environment.SetEnvironmentVariable("SignInUser", (string)input["SignInUser"]);
            Environment.SetEnvironmentVariable("SignInKey", (string)input["SignInKey"]);
            return input;
        }

        /// <summary>
        /// Starts the job on the message loop, then posts the steps to it one by one from another
        /// thread, so a step also runs while a dialog opened by the job or an earlier step waits;
        /// finish (the host's reading of the results and Dispose) runs on the loop at the end, and
        /// the process ends there. load runs first, before the loop: the file load waits on its own
        /// tasks, which would otherwise queue behind that wait on the loop; a message box it shows
        /// is printed and answered by the steps all the same.
        /// </summary>
        private static void Run(Action start, JToken steps, Func<bool> ended, Action finish = null, Action load = null)
        {
            var queue = new Queue<JToken>(steps ?? new JArray());
            var shown = new HashSet<Form>();
            var pump = new Form();
            var handle = pump.Handle;
            System.Threading.Timer timer = null;
            // Between the load and the start no step runs.
            var starting = false;
            Action tick = () =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && shown.Add(f)).ToList())
                    Console.WriteLine("message: {0}: {1}", box.Text, box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                if (DateTime.Now < _resumeAt || starting)
                    return;
                if (queue.Count == 0 || ended())
                {
                    timer.Dispose();
                    foreach (var box in shown.Where(f => !f.IsDisposed))
                        box.Close();
                    finish?.Invoke();
                    // The job is over; a harness the wrapper leaves open must not keep the run going.
                    Console.Out.Flush();
                    Environment.Exit(0);
                    return;
                }
                try
                {
                    Step(queue.Dequeue());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: step failed: " + ex.Message);
                }
            };
            timer = new System.Threading.Timer(_ => pump.BeginInvoke(tick), null, 1000, 700);
            load?.Invoke();
            starting = true;
            pump.BeginInvoke((Action)(() =>
            {
                starting = false;
                try
                {
                    start();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex);
                }
            }));
            Application.Run();
        }

        private static void Step(JToken step)
        {
            var name = (string)step["Name"];
            if (step["Wait"] != null)
            {
                _resumeAt = DateTime.Now.AddMilliseconds((int)step["Wait"]);
                return;
            }
            if (step["SignInUser"] != null)
            {
                Environment.SetEnvironmentVariable("SignInUser", (string)step["SignInUser"]);
                return;
            }
            if (step["Screenshot"] != null)
            {
                var path = Path.GetFullPath((string)step["Screenshot"]);
                var bounds = Screen.PrimaryScreen.Bounds;
                using (var bitmap = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (var g = Graphics.FromImage(bitmap))
                        g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                }
                Console.WriteLine("screenshot: " + path);
                return;
            }
            var control = Find(name, (int?)step["Index"] ?? 0);
            if (control == null)
                throw new InvalidOperationException("no control " + name);
            if (step["Cell"] != null)
            {
                var grid = control as DataGridView ?? All(control).OfType<DataGridView>().First();
                var column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == (string)step["Cell"]);
                grid.CurrentCell = grid.Rows[(int?)step["Row"] ?? 0].Cells[column.Index];
                grid.BeginEdit(true);
                // Typed into the cell's editor, as a user does; committed when the edit ends.
                if (grid.EditingControl != null)
                    grid.EditingControl.Text = (string)step["Set"];
                else
                    grid.CurrentCell.Value = (string)step["Set"];
                grid.EndEdit();
            }
            else if (step["Row"] != null)
            {
                // A grid row picked without typing: the focused row the grid's own buttons act on.
                var grid = control as DataGridView ?? All(control).OfType<DataGridView>().First();
                grid.CurrentCell = grid.Rows[(int)step["Row"]].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            }
            else if (step["Set"] != null)
                control.Text = (string)step["Set"];
            else if (step["Date"] != null)
                ((dynamic)control).EditValue = (DateTime)step["Date"];
            else if (step["Check"] != null)
                ((dynamic)control).Checked = (bool)step["Check"];
            else if (step["Select"] != null && control is TreeView)
                ((TreeView)control).SelectedNode = Nodes(((TreeView)control).Nodes).First(n => n.Text == (string)step["Select"]);
            else if (step["Select"] != null && control is ListView)
            {
                var item = ((ListView)control).Items.Cast<ListViewItem>().First(i => i.Text == (string)step["Select"]);
                item.Focused = item.Selected = true;
            }
            else if (step["Select"] != null)
                ((dynamic)control).SelectedItem = (string)step["Select"];
            else if (control.Parent?.GetType().Name == "TileBar")
                // A menu tile: clicked through its bar when the tile itself is enabled (the bar's button may lag behind).
                control.BeginInvoke((Action)(() => { if (((dynamic)control.Tag).Enabled) ((dynamic)control.Parent).PerformClick((dynamic)control.Tag); }));
            else if (control is Button)
                control.BeginInvoke((Action)((Button)control).PerformClick);
            else
                control.BeginInvoke((Action)(() => control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty })));
        }

        /// <summary>
        /// The next step runs not before this time. A wait does not pump messages itself: a dialog
        /// opened meanwhile must be able to return once a later step closes it.
        /// </summary>
        private static DateTime _resumeAt;

        /// <summary>The index-th visible control, topmost form first, whose Name (or else Text, or else type name) is name.</summary>
        private static Control Find(string name, int index)
        {
            var controls = Application.OpenForms.Cast<Form>().Reverse().SelectMany(All).Where(c => c.Visible).ToList();
            var named = controls.Where(c => c.Name == name).ToList();
            if (named.Count == 0)
                named = controls.Where(c => c.Text == name).ToList();
            if (named.Count == 0)
                named = controls.Where(c => c.GetType().Name == name).ToList();
            return index < named.Count ? named[index] : null;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                    yield return grandChild;
            }
        }
    }
}
