using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.UI;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Utility;
using DaltaRen.UI.DI;
using DaltaRen.UI.Forms;
using DaltaRen.UI.Invocation;
using Newtonsoft.Json.Linq;

namespace Host
{
    /// <summary>
    /// Bureau dashboard: the payroll application's part. It opens the dashboard
    /// as DashboardController does on Access, then on the Mock data provider as the batch
    /// processor does, walks the screens a user would open, and starts a batch run through
    /// DaltaRen.BatchProcessor.exe's Main.
    /// </summary>
    internal static class DashboardCommands
    {
        /// <summary>dashboard &lt;dashboard.json&gt;: opens the dashboard, shows each listed screen and runs the listed menu actions.</summary>
        public static int Dashboard(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var shots = (string)input["Screenshots"];
            if (shots != null)
                Directory.CreateDirectory(shots);

            if (input["SystemDatabase"] != null)
            {
                // The host's own entry: Initialise works on the Access databases beside the system database.
                var e32 = new DaltaRen.E32.DashboardController();
                try
                {
                    e32.Initialise((int)input["OperatorNo"], (string)input["FullName"], (string)input["SystemDatabase"]);
                    Console.WriteLine("Initialise (Access): done");
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Initialise (Access) stopped: {0}: {1}", ex.GetType().Name, ex.Message);
                }
            }

            var form = OpenMock(input);
            Pump();
            Show(form, "Start", shots);
            foreach (var screen in input["Screens"] ?? new JArray())
            {
                var parts = ((string)screen).Split(':');
                var id = (BureauControlId)Enum.Parse(typeof(BureauControlId), parts[0]);
                try
                {
                    var shown = parts.Length > 1 ? form.SetActiveControl(id, int.Parse(parts[1]), true) : form.SetActiveControl(id, true);
                    Pump();
                    Console.WriteLine("{0}: {1}", parts[0], shown ? form.ActiveControl.GetType().Name : "not shown");
                    Show(form, parts[0], shots);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0}: Error {1}: {2}", parts[0], ex.GetType().Name, ex.Message);
                }
            }
            foreach (var action in input["Actions"] ?? new JArray())
            {
                Console.WriteLine("Action {0}", action);
                if ((string)action == "Exit")
                    form.Close();
                else if ((string)action == "EmptyTemplateName")
                {
                    // Add on the screen's list of templates, clear the new name (typing goes straight
                    // into the current item's Name), then confirm.
                    var addEdit = Find<AddEditControl>((Control)form.ActiveControl);
                    var confirm = typeof(AddEditControl).GetMethod("cmdAddConfirm_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    confirm.Invoke(addEdit, new object[] { addEdit, EventArgs.Empty });
                    addEdit.CurrentItem.Name = "";
                    confirm.Invoke(addEdit, new object[] { addEdit, EventArgs.Empty });
                }
                else if (((string)action).StartsWith("NewTemplate:"))
                {
                    // On the named screen: Add, type the name, confirm; then the screen is opened
                    // again to show what was kept.
                    var parts = ((string)action).Split(':');
                    var id = (BureauControlId)Enum.Parse(typeof(BureauControlId), parts[1]);
                    form.SetActiveControl(id, true);
                    Pump();
                    var addEdit = Find<AddEditControl>((Control)form.ActiveControl);
                    var confirm = typeof(AddEditControl).GetMethod("cmdAddConfirm_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    confirm.Invoke(addEdit, new object[] { addEdit, EventArgs.Empty });
                    addEdit.CurrentItem.Name = parts[2];
                    confirm.Invoke(addEdit, new object[] { addEdit, EventArgs.Empty });
                    Pump();
                    form.SetActiveControl(BureauControlId.Dashboard, true);
                    form.SetActiveControl(id, true);
                    Pump();
                    Print((Control)form.ActiveControl, "  ");
                }
                else if (((string)action).StartsWith("DatesFrom:"))
                {
                    // On the named log screen: the start date picked (the end stays today, the
                    // latest the pickers take), then Refresh; then the screen's rows.
                    var parts = ((string)action).Split(':');
                    form.SetActiveControl((BureauControlId)Enum.Parse(typeof(BureauControlId), parts[1]), true);
                    Pump();
                    var screen = (Control)form.ActiveControl;
                    try
                    {
                        ((DateTimePicker)screen.Controls.Find("dteStartDate", true)[0]).Value = DateTime.Parse(parts[2]);
                        Find<Button>(screen, b => b.Name == "cmdRefresh").PerformClick();
                        Pump();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("  Error {0}: {1}", ex.GetType().Name, ex.Message);
                    }
                    Print(screen, "  ");
                }
                else if ((string)action == "RunBatch")
                {
                    // On the Batch Processing screen: Run Batch, with the first batch and its
                    // clients ticked; the dashboard's completion message is answered once the
                    // batch processor it starts (DaltaRen.BatchProcessor.exe) has exited.
                    form.SetActiveControl(BureauControlId.ClientBatchProcessing, true);
                    Pump();
                    var run = Find<Button>((Control)form.ActiveControl, b => b.Text == "Run Batch");
                    run.PerformClick();
                    for (int i = 0; i < 240 && !run.Enabled; i++)
                        Pump();
                }
                else if (new[] { "Assign", "Unassign", "TempReassign" }.Contains(((string)action).Split(':')[0]))
                    Ownership(form, ((string)action).Split(':'));
                else
                    // The burger menu's own click handlers, as a click on the menu item runs them.
                    typeof(BureauDashboardForm).GetMethod("mnuBurger" + (string)action + "_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form, EventArgs.Empty });
                Pump();
            }
            InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
            Console.WriteLine("CloseDashboard: done");
            return 0;
        }

        /// <summary>batch &lt;batch.json&gt;: sets up a run of a configured batch as the dashboard does, then runs DaltaRen.BatchProcessor.exe's Main with the dashboard's arguments.</summary>
        public static int Batch(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            OpenMock(input, false);
            var controller = new BatchProcessController();
            controller.PopulateBatch();
            var batch = controller.Batches.FirstOrDefault(b => b.Name == (string)input["Batch"]);
            if (batch == null)
            {
                Console.WriteLine("Error: no batch named {0}; batches: {1}", input["Batch"], string.Join(", ", controller.Batches.Select(b => b.Name)));
                return 2;
            }
            var companies = input["Companies"].Select(c => (int)c).ToList();
            controller.SetupRunBatchItems(batch, companies);
            var commandLine = (string)typeof(DaltaRen.UI.Controller.Base.BaseController).GetMethod("SetProcessParameters", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(controller, new object[] { controller.BatchToRun, (int)input["TaxYear"], (string)input["Frequency"], (int)input["Period"] });
            Console.WriteLine("DaltaRen.BatchProcessor.exe {0}", commandLine);
            var argv = Regex.Matches(commandLine, "(?:\"[^\"]*\"|[^\\s\"])+").Cast<Match>()
                .Select(m => m.Value.Replace("\"", "")).ToArray();
            typeof(DaltaRen.BatchProcessor.BatchProcessManager).Assembly.EntryPoint.Invoke(null, new object[] { argv });

            foreach (var call in ((DaltaRen.Data.Managers.Earnie32APIManager)DIContainer.Get<DaltaRen.Data.Managers.Interfaces.IAPIManager>()).Calls)
                Console.WriteLine("  API {0}", call);
            var companyTasks = DIContainer.Get<IRunBatchCompanyTaskService>().GetItems().ToList();
            foreach (var company in DIContainer.Get<IRunBatchCompanyService>().GetItems().Where(c => c.RunBatchID == controller.BatchToRun))
                Console.WriteLine("  Company {0}: {1}, tasks completed {2} of {3}", company.CompanyID, company.Completed ? "completed" : "not completed",
                    companyTasks.Count(t => t.RunBatchCompanyID == company.ID && t.Completed), companyTasks.Count(t => t.RunBatchCompanyID == company.ID));
            var runBatch = DIContainer.Get<IRunBatchService>().GetItem(controller.BatchToRun);
            Console.WriteLine("Run batch {0}: {1}", runBatch.ID, runBatch.Status);
            foreach (var e in DIContainer.Get<IErrorWarningService>().GetItems().Where(e => e.RunBatchID == controller.BatchToRun))
                Console.WriteLine("  {0} company {1}: {2}", e.IsError ? "Error" : "Warning", e.CompanyID, e.Details);
            Console.WriteLine(controller.UpdateErrorsWarnings(controller.BatchToRun));
            InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
            return 0;
        }

        /// <summary>
        /// The Mock invocation the batch processor makes, with DashboardController's identity,
        /// permissions and tax-year range, and the host's answers to the closing, logout and
        /// exiting callbacks.
        /// </summary>
        private static BureauDashboardForm OpenMock(JObject input, bool show = true)
        {
            DIContainer.Register();
            AnswerMessageBoxes((JObject)input["Answers"]);
            var properties = InvocationFactory.MakeMockInvocationProperties(InvocationProperties.LinkedApplications.Earnie32, InvocationPresentation.DashboardBrandings.Earnie32);
            properties.InvokedAs.Name = (string)input["FullName"];
            properties.InvokedAs.Identifier = (int)input["OperatorNo"];
            foreach (var permission in properties.InvokedAs.Perrmissions.Keys.ToList())
                properties.InvokedAs.Perrmissions[permission] = true;
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start] = (int)input["TaxYearStart"];
            properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.End] = (int)input["TaxYearEnd"];
            properties.DashboardClosing = company => Console.WriteLine("Event DashboardClosing({0})", company);
            properties.DashboardLogout = () => Console.WriteLine("Event DashboardLogout");
            properties.DashboardExiting = () => Console.WriteLine("Event DashboardExiting");
            // The payroll's and bureau's records, straight into the Mock stores the repositories read.
            foreach (var set in (JObject)input["Data"] ?? new JObject())
            {
                var model = typeof(DaltaRen.Data.Models.Company).Assembly.GetType("DaltaRen.Data.Models." + set.Key, true);
                var store = (IList)typeof(DaltaRen.Data.Repositories.Base.BaseRepository<>).MakeGenericType(model).GetField("_items").GetValue(null);
                foreach (var item in set.Value)
                    store.Add(item.ToObject(model));
            }
            var period = (int?)input["Period"] ?? 0;
            if (!show)
                InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.TaskProcessor, properties);
            else if (period > 0)
                InvocationService.InvokeDashboardForm(properties, period, (string)input["Frequency"], (int)input["TaxYear"], (int?)input["CompanyNo"] ?? -1);
            else
                InvocationService.InvokeDashboardForm(InvocationService.InvokableForms.Dashboard, properties);
            return BureauDashboardForm.Instance;
        }

        /// <summary>
        /// Client ownership as its screens save it: Assign:client:user (what the assign screen saves
        /// for each ticked client, once its OleDb audit connection opens), Unassign:client (the
        /// unassign screen's save), TempReassign:client:user (the temporary reassign screen opened
        /// for that client as the client list's button opens it, the user chosen, Save). Then that
        /// screen is opened for every listed client and its rows printed.
        /// </summary>
        private static void Ownership(BureauDashboardForm form, string[] parts)
        {
            int client = int.Parse(parts[1]);
            if (parts[0] == "Assign")
                new AssignClients().UpdateAssignment(new operatorAssignments { companyID = client, operatorID = int.Parse(parts[2]) });
            else if (parts[0] == "Unassign")
                new AssignClients().UpdateCompanyAssignment(new operatorAssignments { companyID = client, operatorID = 0 });
            else
            {
                OpenReassign(form, new System.Collections.Generic.List<int> { client });
                var users = (System.Collections.Generic.Dictionary<int, int>)form.ActiveControl.GetType().GetField("_tempAssignedUsers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.ActiveControl);
                users[client] = int.Parse(parts[2]);
                Console.WriteLine("  Save: {0}", ((DaltaRen.UI.Controls.Base.BureauUserControl)form.ActiveControl).SaveChanges());
            }
            OpenReassign(form, DIContainer.Get<IClientListService>().GetItems().Select(c => c.ClientID).Distinct().ToList());
            var grid = (DevExpress.XtraGrid.GridControl)form.ActiveControl.GetType().GetField("GridDashboard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.ActiveControl);
            foreach (DaltaRen.UI.Controls.GridDashboardRecord row in (IList)grid.DataSource)
                Console.WriteLine("  client {0} {1}: assigned to \"{2}\", temporarily to \"{3}\"", row.ClientNo, row.ClientName, row.AssignedTo, row.TempAssignedTo);
        }

        /// <summary>Opens the temporary reassign screen for the clients, as the client list's button does with the ticked ones.</summary>
        private static void OpenReassign(BureauDashboardForm form, System.Collections.Generic.List<int> clients)
        {
            var parameters = new DaltaRen.Business.Utility.ControlParameters();
            parameters.Parameters.Add(DaltaRen.Business.Utility.EnumHelper.GetDescription(DaltaRen.Business.Utility.ParameterKey.SelectedClientList), clients);
            form.SetActiveControl(BureauControlId.TemporarilyReassignClients, parameters, true);
            Pump();
        }

        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                var found = control is T t && (match == null || match(t)) ? t : Find(control, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Answers each message box the dashboard shows, as the user would, and prints it: with the
        /// button the input's Answers name for its caption, else the first (OK or Yes).
        /// </summary>
        private static void AnswerMessageBoxes(JObject answers)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Console.WriteLine("MessageBox \"{0}\": {1}", box.Text, box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    var buttons = ((Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box)).Where(b => b != null);
                    (buttons.FirstOrDefault(b => b.Text.Replace("&", "") == (string)answers?[box.Text]) ?? buttons.First()).PerformClick();
                }
            };
            timer.Start();
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        /// <summary>Prints the rows each bound list on the screen holds, and saves a picture of it.</summary>
        private static void Show(Form form, string name, string shots)
        {
            Print(form, "  ");
            if (shots == null)
                return;
            using (var bitmap = new Bitmap(Math.Max(form.Width, 1), Math.Max(form.Height, 1)))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.CopyFromScreen(form.Location, Point.Empty, bitmap.Size);
                var path = Path.Combine(shots, name + ".png");
                bitmap.Save(path);
                Console.WriteLine("  wrote {0}", path);
            }
        }

        private static void Print(Control parent, string indent)
        {
            foreach (Control control in parent.Controls)
            {
                if (!control.Visible)
                    continue;
                var source = control.GetType().GetProperty("DataSource")?.GetValue(control);
                var list = source as IList ?? (source as IListSource)?.GetList();
                var view = (control as DevExpress.XtraGrid.GridControl)?.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
                if (list != null)
                    Console.WriteLine("{0}{1}: {2} rows{3}", indent, control.Name, list.Count, view != null ? ", " + view.RowCount + " shown" : "");
                else if (control is ListBox box && box.Items.Count > 0)
                    Console.WriteLine("{0}{1}: {2}", indent, control.GetType().Name, string.Join(", ", box.Items.Cast<object>().Select(box.GetItemText)));
                if ((control as AddEditControl)?.Items != null)
                    Console.WriteLine("{0}{1}: {2}", indent, control.Name, string.Join(", ", ((AddEditControl)control).Items.Select(i => i.Name)));
                Print(control, indent);
            }
        }
    }
}
