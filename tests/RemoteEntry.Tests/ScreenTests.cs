/*
 * Drives the WinForms screens the way a remote user or a hosting wrapper does: it builds the
 * wrappers and views, finds controls by name, types into grid cells and clicks buttons, and pumps
 * the message loop so asynchronous handlers can finish. Message boxes are answered by a timer that
 * reads each box's text through reflection. Results are checked by loading the saved amend or
 * account file back with the same Key, or by querying the fixture's server. OpenExportFile, Grid
 * and EnterAndSave work together: the first writes an export file and a template and returns the
 * shown RPE, the second finds its visible grid, and the third edits that grid and saves.
 * InOwnFolder changes the process-wide current directory and sign-in user and always puts both
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.Dao;
using RemotePayrollEntryComponents.UI;
using RemotePayrollEntryComponents.UI.Helpers.Wrapper;
using Xunit;

namespace RemoteEntry.Tests
{
    /// <summary>The screens as the remote user and the host use them, under Xvfb, against the replacement server.</summary>
    [Collection("server")]
    public class ScreenTests
    {
        /// <summary>
        /// The server fixture shared by the collection, giving controllers, the config directory
        /// and the server's stored mails.
        /// </summary>
        private readonly ServerFixture _f;

        public ScreenTests(ServerFixture f)
        {
            _f = f;
        }

        /// <summary>
        /// Searches the whole control tree below parent; First throws when no control has the name,
        /// so a missing control fails the test at that call.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Pumps the message loop until the condition holds (async handlers resume on it).</summary>
        private static bool PumpUntil(Func<bool> condition, int seconds = 20)
        {
            // Polls every 20 ms, so the default 20 seconds allows roughly 1000 passes; callers
            // pass a condition that is always false to pump for a fixed time.
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so the result is true if it holds
            // at the deadline.
            return condition();
        }

        /// <summary>Runs the action and answers each message box it shows with the button (OK); their texts.</summary>
        private static List<string> Messages(Action action, string button = "OK")
        {
            var texts = new List<string>();
            // A box stays in OpenForms until it closes, so the set makes sure each box's text is
            // read and its button clicked only once.
            var seen = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread whenever any message loop pumps, including
            // the modal loop of a box shown inside action, which is how a blocking box gets
            // answered.
            using (var timer = new Timer { Interval = 200, Enabled = true })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because clicking the button closes the box
                    // and changes OpenForms while it is being enumerated.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && seen.Add(f)).ToList())
                    {
                        // The box exposes no public text, so its private msgbox_text field is read
                        // instead.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                    }
                };
                action();
                // When action shows no box, this waits up to 3 seconds and then returns an empty
                // list; callers use that to assert that no message appeared.
                PumpUntil(() => texts.Count > 0, 3);
            }
            return texts;
        }

        /// <summary>
        /// The pass phrase for both the export file and the amend file; loading the amend file with
        /// any other phrase gives null.
        /// </summary>
        private const string Key = "view-key";

        /// <summary>One weekly period: hours (at most 40) and a bonus for two employees of the Works department.</summary>
        private static Payroll ExportPayroll()
        {
            // Enum values are given as numbers. E1 is grid row 0 and E2 row 1. Basic Hours (PFID
            // 12) has a MaxValue of 40, which the hours test relies on.
            return JObject.Parse(@"{ PID: 'acme', Name: 'Acme Ltd', Departments: [ { ProductID: 1, Name: 'Sales' }, { ProductID: 2, Name: 'Works' } ],
                Periods: [ { PID: 'acme', Name: 'Acme Ltd', TaxYear: 2026, PeriodNo: 1, PayFrequency: 0, Status: 1,
                Employees: [ { Code: 'E1', Surname: 'Ames', Forename: 'A', Dept: 'Works', DepartmentId: 2, EmploymentDetails: {} }, { Code: 'E2', Surname: 'Bell', Forename: 'B', Dept: 'Works', DepartmentId: 2, EmploymentDetails: {} } ],
                TimesheetConfig: { Name: 'Weekly', PayFrequency: 0, TimesheetFields: [
                    { PFID: 12, ColumnAlias: 'Basic Hours', Type: 10, DisplayNo: 1, Visible: true, ShowHours: true, MaxValue: 40 },
                    { PFID: 11, ColumnAlias: 'Bonus', Type: 2, DisplayNo: 2, Visible: true } ] } } ] }").ToObject<Payroll>();
        }

        /// <summary>
        /// Opens the period through ViewPayrollWrapper from an export file; a saved "Bonus only"
        /// template also names a field (PFID 13) this period lacks.
        /// </summary>
        private RPE OpenExportFile(ViewPayrollWrapper wrapper, string amend)
        {
            // GUID "N" format gives a 32-character name with no hyphens, so each test gets its own
            // file in the config directory.
            var file = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + ".json");
            var payroll = ExportPayroll();
            Assert.True(_f.Controller().SavePayrollToFile(payroll, file, Key));
            // The template reuses the period's Bonus field object and adds Commission as PFID 13,
            // which the period's layout lacks; applying it therefore triggers the
            // unavailable-field warning.
            var template = new TimesheetConfiguration { TID = 1, ConfigurationType = TimesheetConfigurationType.enmPayrollEntry, Name = "Bonus only", PayFrequency = PayFrequency.Weekly, TimesheetFields = new List<TimesheetField>
                { payroll.Periods[0].TimesheetConfig.TimesheetFields[1], new TimesheetField { PFID = 13, ColumnAlias = "Commission", Type = ElementType.Adjustment, DisplayNo = 3, Visible = true } } };
            new PayrollDao(true).SaveTimesheetConfigToFile(payroll.Periods[0], template);
            // Entries are saved to the amend path, not the export file; the amend file does not
            // exist until a valid save writes it.
            wrapper.Initialise(file, amend, true, Key);
            wrapper.ShowViewPayroll(false);
            // The wrapper keeps the shown RPE in a private field, read here through reflection.
            var rpe = (RPE)typeof(ViewPayrollWrapper).GetField("vpform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            // The grid becomes visible only once the asynchronous load has finished, so this wait
            // must come before any cell is touched.
            Assert.True(PumpUntil(() => rpe.Controls.Find("grdEmployees", true).Any(c => c.Visible)));
            return rpe;
        }

        /// <summary>The payroll entry grid of the view shown.</summary>
        private static DataGridView Grid(RPE rpe)
        {
            // Several controls named grdEmployees can exist at once, so only the visible one is
            // used; the DataGridView itself sits inside it.
            return rpe.Controls.Find("grdEmployees", true).First(c => c.Visible).Controls.OfType<DataGridView>().First();
        }

        /// <summary>Ends the view as the app does on closing, then the wrapper and the control.</summary>
        private static void Close(ViewPayrollWrapper wrapper, RPE rpe)
        {
            // The app is ended first, as it is on closing, and only then are the wrapper and the
            // control disposed.
            rpe.DisposeApp();
            wrapper.Dispose();
            rpe.Dispose();
        }

        /// <summary>Starts the app in the form at RPE.ShowAuth and signs in, setting the offline password.</summary>
        private static RPE SignIn(Form form)
        {
            // The control fills the form and is shown before ShowAuth, so the sign-in panel has a
            // window to draw in.
            var rpe = new RPE { Dock = DockStyle.Fill };
            form.Controls.Add(rpe);
            form.Show();
            rpe.ShowAuth();
            // The confirm box appears only when no offline password exists yet, so this wait also
            // proves it is a first sign-in.
            Assert.True(PumpUntil(() => rpe.Controls.Find("txtConfirm", true).Any(c => c.Visible)));
            Find<TextBox>(rpe, "txtPassword").Text = Find<TextBox>(rpe, "txtConfirm").Text = "Offline2026!";
            // Returns without waiting for the sign-in to finish; each caller pumps for the state
            // it needs next.
            Find<Button>(rpe, "btnSignIn").PerformClick();
            return rpe;
        }

        /// <summary>Runs an app session in a work folder of its own (the settings copied there) with a form; then puts back the folder and the signed-in user.</summary>
        private void InOwnFolder(string name, Action<Form, string> session)
        {
            // Both settings files are copied in because the app reads its settings from the
            // current directory, and its account files appear there too.
            var dir = Directory.CreateDirectory(Path.Combine(_f.ConfigDir, name)).FullName;
            foreach (var file in new[] { "RPESettings.json", "AzureSettings.json" })
                File.Copy(Path.Combine(_f.ConfigDir, file), Path.Combine(dir, file), true);
            Environment.CurrentDirectory = dir;
            var form = new Form();
            try
            {
                session(form, dir);
            }
            finally
            {
                form.Dispose();
                // Runs even when the session throws, so later tests again see the config directory
                // and the default signed-in user.
                Environment.CurrentDirectory = _f.ConfigDir;
                Environment.SetEnvironmentVariable("SignInUser", "payroll@acme.test");
            }
        }

        /// <summary>Types into the cell under the column caption, as a user does, then clicks Save.</summary>
        private static void EnterAndSave(RPE rpe, params (string Column, int Row, string Value)[] cells)
        {
            var grid = Grid(rpe);
            foreach (var cell in cells)
            {
                // The column is found by its caption, with the first match winning; the row index
                // counts grid rows, including any added ones.
                grid.CurrentCell = grid.Rows[cell.Row].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == cell.Column).Index];
                // BeginEdit(true) selects the cell's whole content, so the Text set next replaces
                // it, and EndEdit commits it as leaving the cell would.
                grid.BeginEdit(true);
                grid.EditingControl.Text = cell.Value;
                grid.EndEdit();
            }
            // Several Save buttons can exist, so the first visible one is clicked; with no cells
            // given, this only saves.
            rpe.Controls.Find("btnSave", true).OfType<Button>().First(b => b.Visible).PerformClick();
            // Pumps for one full second so the asynchronous save can write the amend file before
            // the caller reads it.
            PumpUntil(() => false, 1);
        }

        [Fact]
        public void ViewPayroll_HoursAndBonusEntered_AreSavedToTheAmendFile()
        {
            var amend = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json");
            var wrapper = new ViewPayrollWrapper();
            var rpe = OpenExportFile(wrapper, amend);
            // Row 0 is E1 and row 1 is E2, so the hours land on E1 and the bonus on E2.
            EnterAndSave(rpe, ("Basic Hours", 0, "37.5"), ("Bonus", 1, "150"));
            var saved = _f.Controller().LoadPayrollFromFile(amend, Key).Periods[0].Employees;
            Assert.Equal(37.5m, saved.Single(e => e.Code == "E1").PeriodData.Hours.Single(h => h.Field.ColumnAlias == "Basic Hours").Hours);
            Assert.Equal(150m, saved.Single(e => e.Code == "E2").PeriodData.Adjustments.Single(a => a.Field.ColumnAlias == "Bonus").Value);
            // The same file loaded with another pass phrase gives null.
            Assert.Null(_f.Controller().LoadPayrollFromFile(amend, "not-the-key"));
            Close(wrapper, rpe);
        }

        [Fact]
        public void PayrollGrid_RowAddedForAnEmployee_AndALastRowCleared_AreSavedSo()
        {
            var amend = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json");
            var wrapper = new ViewPayrollWrapper();
            var rpe = OpenExportFile(wrapper, amend);
            var grid = Grid(rpe);
            Func<string, Button> button = name => rpe.Controls.Find(name, true).OfType<Button>().First(b => b.Visible);
            // Makes the row current through its first visible cell, since hidden columns cannot
            // hold the current cell.
            Action<int> focus = row => grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            focus(1);
            // With E2's row current, Add asks about Bell B; answering Yes inserts a second E2 row,
            // giving three rows.
            Assert.Equal(new[] { "Do you want to add a new row for Bell B?" }, Messages(() => button("btnAdd").PerformClick(), "Yes"));
            Assert.Equal(3, grid.Rows.Count);
            // Rows 1 and 2 both belong to E2, so E2 ends with two adjustments, 150 and 75.
            EnterAndSave(rpe, ("Basic Hours", 0, "10"), ("Bonus", 1, "150"), ("Bonus", 2, "75"));
            focus(0);
            // E1 has only one row, so Delete is refused with this message, yet the following save
            // stores E1's hours as empty: the row is cleared rather than removed.
            Assert.StartsWith("You cannot remove the last row for Ames A.", Messages(() => button("btnDelete").PerformClick(), "Yes").Single());
            EnterAndSave(rpe);

            var saved = _f.Controller().LoadPayrollFromFile(amend, Key).Periods[0].Employees;
            Assert.True(saved.Single(e => e.Code == "E1").PeriodData.Hours.All(h => h.Hours == null));
            Assert.Equal(new decimal?[] { 150m, 75m }, saved.Single(e => e.Code == "E2").PeriodData.Adjustments.Select(a => a.Value));
            Close(wrapper, rpe);
        }

        [Fact]
        public void BulkAmendment_DepartmentGivenToEveryEmployee_IsSaved()
        {
            var amend = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json");
            var payroll = ExportPayroll();
            // The DAO is given the amend path and Key, so view.Save writes the file read back
            // below.
            var dao = new PayrollDao(true, null, amend, true, Key) { AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Payrolls = new List<Payroll> { payroll } }, SelectedPayrollPeriod = payroll.Periods[0] };
            var view = new BulkAmendmentsView(dao);
            view.InitView();
            Find<ComboBox>(view, "cboDepartment").SelectedItem = "Sales";
            // Apply gives the chosen department to every employee; its ID 1 comes from the
            // payroll's department list, so the check expects "Sales 1".
            Find<Button>(view, "btnApply").PerformClick();
            Assert.True(view.Save());
            Assert.All(_f.Controller().LoadPayrollFromFile(amend, Key).Periods[0].Employees, e => Assert.Equal("Sales 1", e.Dept + " " + e.DepartmentId));
            view.Dispose();
        }

        /// <summary>The file DAO, whose period save can be made to fail as a full disk would.</summary>
        private class FailingSaveDao : PayrollDao, IPayrollDao
        {
            /// <summary>
            /// Set by the test between saves to switch failure on and off.
            /// </summary>
            public bool Fails;

            public FailingSaveDao(string amend) : base(true, null, amend, true, Key) { }

            public new bool SavePayrollPeriod(PayrollPeriod period)
            {
                // When failing, it throws before anything is written; otherwise it saves as
                // normal.
                return Fails ? throw new IOException("There is not enough space on the disk.") : base.SavePayrollPeriod(period);
            }
        }

        [Fact]
        public void AmendEmployees_Refreshed_DisposesTheCardsItReplaced()
        {
            var payroll = ExportPayroll();
            var dao = new PayrollDao(true) { AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Payrolls = new List<Payroll> { payroll } }, SelectedPayrollPeriod = payroll.Periods[0] };
            var view = new AmendEmployeesView(dao, null);
            view.InitView();
            Func<List<EmployeeCardControl>> cards = () => Find<Control>(view, "pnlCards").Controls.OfType<EmployeeCardControl>().ToList();
            // Holds the cards shown before the refresh, so their state can be checked after they
            // are replaced.
            var replaced = cards();
            view.RefreshData();
            Assert.Equal(2, cards().Count);
            // The selected card stays referenced until another is picked, so it alone is kept.
            Assert.All(replaced, card => Assert.NotEqual(card.IsSelected, card.IsDisposed));
            view.Dispose();
        }

        [Fact]
        public void EmployeeEditor_SharedParentalRowAndClearedPayValues_AreSaved()
        {
            var amend = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json");
            var payroll = ExportPayroll();
            var period = payroll.Periods[0];
            // E1 has stored hours and a bonus, cleared below; only E1 has an annual salary, which the Details tab offers in an editable combo.
            var fields = period.TimesheetConfig.TimesheetFields;
            // PFIDs 12 and 11 are those of Basic Hours and Bonus in the export layout; the values
            // are what the later edits clear.
            period.Employees[0].PeriodData = new TimesheetPeriodData { Hours = new List<EmployeeHour> { new EmployeeHour("acme", 0, 12, 0, null, 10m, 8m) { IsStandard = true, Field = fields[0] } },
                Adjustments = new List<EmployeeAdjustment> { new EmployeeAdjustment("acme", 0, 11, 0, 50m) { IsStandard = true, Field = fields[1] } } };
            period.Employees[0].AnnualSalary = 25000m;
            // The editor's tabs as the service gives them, with the statutory tab's qualifying days and shared parental grid.
            Func<string, TabControlType, string, int, RemoteEntryWebModels.TabControl> field = (caption, type, data, row) => new RemoteEntryWebModels.TabControl { Caption = caption, ColumnIndex = 1, RowIndex = row, ControlType = type, DataObjectName = data };
            // DayOfWeek has seven names, so the qualifying-day boxes take rows 2 to 8; that is why
            // the shared parental fields below start at row 9.
            var days = Enum.GetNames(typeof(DayOfWeek)).Select((day, i) => field(day, TabControlType.CheckBox, "StatutoryDetails.WorkingPatterns.SSPQualifyingDays", i + 2));
            // Four tabs with indices 0 to 3; EmployeeFields[3], the statutory tab, is rebuilt
            // later in the test.
            period.Schema = new PayrollPeriodSettings { EmployeeFields = new List<EmployeeTabCard> {
                new EmployeeTabCard { Caption = "Details", Index = 0, Controls = new List<RemoteEntryWebModels.TabControl> { field("Surname", TabControlType.TextBox, "Surname", 1), new RemoteEntryWebModels.TabControl { Caption = "Annual Salary", ColumnIndex = 1, RowIndex = 2, ControlType = TabControlType.ManagedComboBox, DataObjectName = "AnnualSalary", AvailableSelections = new List<TabControlSelection>() } } },
                new EmployeeTabCard { Caption = "Employment", Index = 1, Controls = new List<RemoteEntryWebModels.TabControl>() },
                new EmployeeTabCard { Caption = "Pay", Index = 2, Controls = new List<RemoteEntryWebModels.TabControl> { field("Hours", TabControlType.Grid, "PeriodData.Hours", 1), field("PayDeds", TabControlType.Grid, "PeriodData.Adjustments", 2) } },
                new EmployeeTabCard { Caption = "Statutory Payments", Index = 3, Controls = days.Concat(new[] { field("Statutary Shared Parental Pay", TabControlType.Grid, "StatutoryDetails.SharedParentalDetails", 1) }).ToList() } } };
            // The failing DAO lets the test make the editor's save throw and then succeed on the
            // next attempt.
            var dao = new FailingSaveDao(amend) { AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Payrolls = new List<Payroll> { payroll } }, SelectedPayrollPeriod = period };
            AddEditEmployeeView view = null;
            // View is assigned inside the lambda so Messages can prove that building the editor
            // raises no message box.
            Assert.Empty(Messages(() => view = new AddEditEmployeeView(dao, new EmployeeEditEventArgs(period.Employees[0], period.Employees, false) { SelectedPayrollPeriod = period }, new Dictionary<string, List<string>>())));
            Assert.False(view.ValidTaxCode("DX", out var error));
            Assert.Equal("Only tax codes 'D0' to 'D8' can start with a 'D'", error);
            var form = new Form();
            // The editor is hosted on a shown form so its grids get handles and rows before they
            // are edited.
            form.Controls.Add(view);
            form.Show();
            // The editor starts the employee with one blank row; its Add button adds a second.
            var gridControl = view.Controls.Find("grdStatutorySharedParental", true).First();
            var grid = gridControl.Controls.OfType<DataGridView>().First();
            grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // The Add handler is private to the grid's parent and is invoked with null sender and
            // args; answering Yes adds row 1 after the initial blank row.
            Assert.Equal(new[] { "Do you want to add a new?" }, Messages(() => typeof(StatutorySharedParentalGrid).GetMethod("btnEmployeesAdd_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gridControl.Parent, new object[] { null, null }), "Yes"));
            // Each tuple names the grid, row, column caption and text: row 1 of the shared
            // parental grid gets weeks and surname, and E1's hours and rate are emptied.
            foreach (var cell in new[] { ("grdStatutorySharedParental", 1, "No. of Weeks To Pay", "10"), ("grdStatutorySharedParental", 1, "Partner's Surname", "Bell"), ("grdHours", 0, "Hours", ""), ("grdHours", 0, "£/Hour", ""), ("gridControl1", 0, "Value", "0") })
            {
                // The named control wraps its DataGridView, so the first one found inside it is
                // edited.
                var cells = view.Controls.Find(cell.Item1, true).SelectMany(c => c.Controls.OfType<DataGridView>()).First();
                cells.CurrentCell = cells.Rows[cell.Item2].Cells[cells.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == cell.Item3).Index];
                cells.BeginEdit(true);
                cells.EditingControl.Text = cell.Item4;
                cells.EndEdit();
            }
            // A save that fails takes the saving overlay away again; the next one saves.
            dao.Fails = true;
            // The IOException passes out of the click handler, and afterwards the saving overlay
            // must be hidden again.
            Assert.Throws<IOException>(() => view.btnSaveAndClose_Click(null, EventArgs.Empty));
            Assert.False(view.Controls.OfType<ProgressControl>().Single().Visible);
            dao.Fails = false;
            // The same edits are saved again, now succeeding.
            view.btnSaveAndClose_Click(null, EventArgs.Empty);
            Func<Employee> saved = () => _f.Controller().LoadPayrollFromFile(amend, Key).Periods[0].Employees.Single(e => e.Code == "E1");
            var e1 = saved();
            // Only one entry is saved, the filled row 1, so the blank first row is not stored.
            Assert.Equal(new[] { "10 Bell" }, e1.StatutoryDetails.SharedParentalDetails.Select(d => d.NumberOfWeeksToPay + " " + d.PartnersSurname));
            // The period file holds a cleared value as 0.
            Assert.Equal(new[] { "Basic Hours 0 0" }, e1.PeriodData.Hours.Select(h => h.Field.ColumnAlias + " " + h.Hours + " " + h.PayRate));
            Assert.Equal(new[] { "Bonus 0.0" }, e1.PeriodData.Adjustments.Select(a => a.Field.ColumnAlias + " " + a.Value));
            // Without the grid the tab holds one set of shared parental fields; a first day left empty is saved as none.
            period.Schema.EmployeeFields[3].Controls = days.Concat(new[] { ("First Day To Have ShPP", TabControlType.DatePicker, "FirstDayToHaveStatPayment"), ("No Weeks To Pay", TabControlType.UpDownSpinner, "NumberOfWeeksToPay"), ("Partners Surname", TabControlType.TextBox, "PartnersSurname"), ("Partners Forename", TabControlType.TextBox, "PartnersForename"), ("Partners NI Number", TabControlType.TextBox, "PartnersNiNumber") }
                .Select((c, i) => field(c.Item1, c.Item2, "StatutoryDetails.SharedParentalDetails." + c.Item3, i + 9))).ToList();
            // A second editor on the same DAO and the same employee objects, built from the
            // rebuilt tab.
            var fieldsView = new AddEditEmployeeView(dao, new EmployeeEditEventArgs(period.Employees[0], period.Employees, false) { SelectedPayrollPeriod = period }, new Dictionary<string, List<string>>());
            form.Controls.Add(fieldsView);
            Find<Control>(fieldsView, "txtPartnersSurname").Text = "Bell";
            fieldsView.btnSaveAndClose_Click(null, EventArgs.Empty);
            // The first day prints as empty, which leaves the trailing space in "Bell ".
            Assert.Equal(new[] { "Bell " }, saved().StatutoryDetails.SharedParentalDetails.Select(d => d.PartnersSurname + " " + d.FirstDayToHaveStatPayment));
            form.Dispose();
        }

        /// <summary>
        /// Subclassed so the protected WndProc can be called directly.
        /// </summary>
        private class KeyProbe : RemotePayrollEntryComponents.UI.Timesheet_Configuration.NumericTextBox
        {
            /// <summary>A key as the box receives it when typed: key down, its character, key up.</summary>
            public void Type(Keys key, char character)
            {
                // Messages go straight to WndProc rather than through a queue, so the text has
                // changed by the time Type returns; reading Handle creates the window if needed.
                foreach (var message in new[] { Message.Create(Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero), Message.Create(Handle, 0x102, (IntPtr)character, IntPtr.Zero), Message.Create(Handle, 0x101, (IntPtr)(int)key, IntPtr.Zero) })
                {
                    // A foreach variable cannot be passed by ref, so it is copied first.
                    var m = message;
                    WndProc(ref m);
                }
            }

            /// <summary>Pastes as Ctrl+V does: the box gets WM_PASTE.</summary>
            public void PasteMessage()
            {
                var m = Message.Create(Handle, 0x302, IntPtr.Zero, IntPtr.Zero);
                WndProc(ref m);
            }
        }

        [Fact]
        public void NumericBox_KeyTypedOverASelection_ReplacesTheSelectionOnlyIfLetThrough()
        {
            var box = new KeyProbe();
            Func<Keys, char, string> type = (key, character) =>
            {
                // Resets text and selection on every call: Select(1, 2) covers ".2" in "1.234", so
                // a key that is let through replaces those two characters.
                box.Text = "1.234";
                box.Select(1, 2);
                box.Type(key, character);
                return box.Text;
            };
            // The copy shortcut's character is refused and leaves the text as it was.
            Assert.Equal("1.234", type(Keys.C, (char)3));
            // '5' replaces ".2", giving "1" + "5" + "34" = "1534"; Backspace removes the selection
            // alone, giving "134".
            Assert.Equal("1534", type(Keys.D5, '5'));
            Assert.Equal("134", type(Keys.Back, '\b'));
            // A paste goes in at the selection as typed keys would; one they would refuse, or no text at all, changes nothing.
            Func<string, string> paste = clip =>
            {
                box.Text = "1.234";
                box.Select(1, 2);
                if (clip == null) Clipboard.Clear(); else Clipboard.SetText(clip);
                box.PasteMessage();
                return box.Text;
            };
            // The trailing newline does not reach the text: "5" goes in at the selection as a
            // typed key would, giving "1534".
            Assert.Equal("1534", paste("5\n"));
            // Distinct collapses the results, so a single "1.234" means every one of these pastes,
            // including an empty clipboard, left the text unchanged.
            Assert.Equal(new[] { "1.234" }, new[] { "-5", "1,000", "5.123", "1E3", null }.Select(paste).Distinct());
            box.Dispose();
        }

        [Fact]
        public void ExportThenImport_WithItsPassPhrase_BringsThePeriodIntoAnotherAccount()
        {
            var payroll = ExportPayroll();
            // Export is offered once the period is submitted.
            payroll.Periods[0].Status = PayrollStatus.Submitted;
            // No service and no storage directory are given; the export is looked for in the
            // fixture's config directory.
            var source = new PayrollDao(true, null, null, true, Key) { AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Username = "remote@acme.test", Payrolls = new List<Payroll> { payroll } }, SelectedPayrollPeriod = payroll.Periods[0] };
            var export = new SettingsView(source);
            export.InitView();
            Messages(() =>
            {
                Find<Button>(export, "btnExport").PerformClick();
                Find<TextBox>(export, "txtPassword").Text = Find<TextBox>(export, "txtConfirm").Text = "Export2026!";
                Find<Button>(export, "btnOK").PerformClick();
            });
            // Single requires exactly one export file matching the pattern, so another export left
            // in that directory would fail this line.
            var file = Directory.GetFiles(_f.ConfigDir, "RPE0000*Remote.json").Single();

            // A different user with no payrolls, so anything found afterwards came from the
            // import.
            var target = new PayrollDao(true, null, null, true, Key) { AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Username = "office@acme.test" } };
            var import = new SettingsView(target);
            import.InitView();
            // As if the file was picked in the open dialog.
            ((OpenFileDialog)typeof(SettingsView).GetField("dlgOpen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import)).FileName = file;
            import.ShowImportAuth(file);
            // Wrong pass phrase: the file cannot be read, and the format message is shown.
            Find<TextBox>(import, "txtPassword").Text = "Wrong2026!";
            Assert.Equal(new[] { "The file is not in the correct format for importing into Remote Payroll Entry" }, Messages(() => Find<Button>(import, "btnOK").PerformClick()));
            // Refused by the pass phrase dialog itself, which stays open for another try.
            Assert.Single(import.Controls.OfType<IAV>());
            Assert.Null(target.AccountSettings.Payrolls);
            Find<TextBox>(import, "txtPassword").Text = "Export2026!";
            // The correct phrase imports with no message box, bringing in the one period as Closed
            // with both employees.
            Assert.Empty(Messages(() => Find<Button>(import, "btnOK").PerformClick()));
            Assert.Equal(new[] { "acme 2026/1 Closed 2" }, target.AccountSettings.Payrolls.SelectMany(p => p.Periods).Select(p => p.PID + " " + p.TaxYear + "/" + p.PeriodNo + " " + p.Status + " " + p.Employees.Count));
            export.Dispose();
            import.Dispose();
        }

        [Fact]
        public void PayrollGrid_HoursOverTheFieldMaximum_AreRefusedUntilCorrected()
        {
            var amend = Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json");
            var wrapper = new ViewPayrollWrapper();
            var rpe = OpenExportFile(wrapper, amend);
            // 45 exceeds the field's MaxValue of 40, so the save is refused and the amend file is
            // not written.
            Assert.Equal(new[] { "Errors were found during save. Please correct the highlighted fields then try again" }, Messages(() => EnterAndSave(rpe, ("Basic Hours", 0, "45"))));
            Assert.False(File.Exists(amend));
            // 40 is accepted, so the maximum is inclusive, and the save writes the file.
            Assert.Empty(Messages(() => EnterAndSave(rpe, ("Basic Hours", 0, "40"))));
            Assert.True(File.Exists(amend));
            Close(wrapper, rpe);
        }

        [Fact]
        public void Template_Applied_ShowsItsFields_AndWarnsOfOnesThisPeriodLacks()
        {
            var wrapper = new ViewPayrollWrapper();
            var rpe = OpenExportFile(wrapper, Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N") + "-amend.json"));
            // The card for the template saved by OpenExportFile.
            var card = rpe.Controls.Find("pnlTemplatesButtons", true).First().Controls.OfType<TemplateCardControl>().First(c => c.TemplateName == "Bonus only");
            // The columns are built twice for this product, so the warning comes once per pass.
            Assert.Equal(new[] { "One or more pay elements configured in the Bonus only template cannot be used this period." },
                Messages(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, new object[] { EventArgs.Empty })).Distinct());
            var grid = Grid(rpe);
            var shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToList();
            // The field the period lacks stays in the grid as a visible column marked unavailable.
            Assert.Contains("Commission (Unavailable)", shown);
            Close(wrapper, rpe);
        }

        [Fact]
        public void App_FirstSignIn_SetsTheOfflinePasswordAndOpensTheDashboard()
        {
            var form = new Form();
            var rpe = SignIn(form);
            // The dashboard appears inside pnlContent once sign-in has finished.
            Assert.True(PumpUntil(() => rpe.Controls.Find("pnlContent", true).Any(p => p.Controls.OfType<DashboardView>().Any())));
            // The first sign-in writes the account file named after the default user into the
            // current directory, here the config directory.
            Assert.True(File.Exists(Path.Combine(_f.ConfigDir, "RPESys_payroll@acme.test.json")));
            form.Dispose();
        }

        [Fact]
        public void App_SwitchUserToAnotherUser_SetsUpHisOwnAccount()
        {
            InOwnFolder("switch", (form, dir) =>
            {
                var rpe = SignIn(form);
                // Log out is clicked only once it is visible and enabled, after the first user's
                // sign-in has settled.
                Assert.True(PumpUntil(() => rpe.Controls.Find("btnLogOut", true).Any(b => b.Visible && b.Enabled)));
                Find<Button>(rpe, "btnLogOut").PerformClick();
                Assert.True(PumpUntil(() => rpe.Controls.Find("btnSwitchUser", true).Any(b => b.Visible)));
                // The sign-in user is switched in the environment as well as typed in, since both
                // change together here.
                Environment.SetEnvironmentVariable("SignInUser", "other@acme.test");
                Find<TextBox>(rpe, "txtUsername").Text = "other@acme.test";
                Find<Button>(rpe, "btnSwitchUser").PerformClick();
                Assert.True(PumpUntil(() => rpe.Controls.Find("txtConfirm", true).Any(c => c.Visible)));
                Find<TextBox>(rpe, "txtPassword").Text = Find<TextBox>(rpe, "txtConfirm").Text = "Other2026!";
                Find<Button>(rpe, "btnSignIn").PerformClick();
                Assert.True(PumpUntil(() => rpe.Controls.Find("lblStatusMessage", true).Any(l => l.Text.StartsWith("Your data was last updated"))));
                // The second user gets an account file of his own in the session folder.
                Assert.True(File.Exists(Path.Combine(dir, "RPESys_other@acme.test.json")));
                rpe.DisposeApp();
            });
        }

        [Fact]
        public void Account_PeriodsSavedOffline_AreBackOnTheNextSignIn()
        {
            var dir = Directory.CreateDirectory(Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N"))).FullName;
            var period = new PayrollPeriod { PID = "offline", PPID = 4, Employees = new List<Employee> { new Employee { Code = "E1",
                PeriodData = new TimesheetPeriodData { Adjustments = new List<EmployeeAdjustment> { new EmployeeAdjustment { PFID = 11, Value = 75m } } } } } };
            var account = new RemoteEntryPayrollModule.RPESysSettings { Username = "offline@acme.test", Payrolls = new List<Payroll> { new Payroll { PID = "offline", Periods = new List<PayrollPeriod> { period } } } };
            // The account is saved under the given password into a fresh directory.
            Assert.True(new PayrollDao(false) { FileStorageDir = dir, AccountSettings = account }.SaveAccount("Offline2026!"));

            var next = new PayrollDao(false) { FileStorageDir = dir };
            // A new DAO on the same directory, user and password gets the saved adjustment of 75
            // back.
            next.LoadAccount(new RemoteEntryPayrollModule.RPESysSettings { Username = "offline@acme.test" }, "Offline2026!");

            Assert.Equal(75m, next.AccountSettings.Payrolls.Single().Periods.Single().Employees.Single().PeriodData.Adjustments.Single().Value);
        }

        [Fact]
        public void SavePeriod_ActivationRefused_SavesLocally_AndTellsACallerThatAwaitsIt()
        {
            var dir = Directory.CreateDirectory(Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N"))).FullName;
            var period = new PayrollPeriod { PID = "no-such-payroll", PPID = 4, Status = PayrollStatus.Open, Employees = new List<Employee> { new Employee { Code = "E1", IsChanged = true } } };
            var dao = new PayrollDao(false) { FileStorageDir = dir, AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Username = "activate@acme.test" } };
            // Throw mode, so the refused activation surfaces as an exception rather than an event.
            dao.RPESettings.ThrowExceptionsInsteadOfUsingEvents = true;

            // The local save succeeds even though the payroll is unknown to the server.
            Assert.True(dao.SavePayrollPeriod(period));
            // Wait wraps the task's failure in an AggregateException; its inner exception must be
            // the module's RPEException.
            Assert.IsType<RemoteEntryPayrollModule.RPEException>(Assert.Throws<AggregateException>(() => dao.ActivatePayrollPeriod(period).Wait()).InnerException);
        }

        [Fact]
        public void ResetAccount_RemovesOnlyThatUsersFiles()
        {
            var dir = Directory.CreateDirectory(Path.Combine(_f.ConfigDir, Guid.NewGuid().ToString("N"))).FullName;
            // The first three files belong to the user being reset; the next two belong to a user
            // whose name ends with the same text, and the last is shared.
            var files = new[] { "RPESys_ann@acme.test.json", "ann@acme.test_acme_4.json", "ann@acme.test_acme_export.json",
                "RPESys_joann@acme.test.json", "joann@acme.test_acme_4.json", "acme_TSConfigs.json" };
            foreach (var file in files)
                File.WriteAllText(Path.Combine(dir, file), "{}");

            new PayrollDao(false) { FileStorageDir = dir, AccountSettings = new RemoteEntryPayrollModule.RPESysSettings { Username = "ann@acme.test" } }.ResetAccount();

            // Only the other user's files and the shared file remain, so a file matches on the
            // whole user name, not just on its ending.
            Assert.Equal(files.Skip(3).OrderBy(f => f), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void Leaver_MarkedDeletedAndSaved_KeepsTheStoredLeaveDateAndPayAgain()
        {
            var employee = new Employee { Code = "E1", EmploymentDetails = new EmployeeEmploymentDetails { EndDate = new DateTime(2026, 4, 30), LeaverPayAgain = true } };
            // Marked deleted, then saved back onto the employee.
            var leaver = new EmployeeLeaverViewModel(employee) { Deleted = true };

            leaver.Save();

            // The stored end date and pay-again flag survive the save unchanged.
            Assert.Equal(new DateTime(2026, 4, 30), employee.EmploymentDetails.EndDate);
            Assert.Equal(true, employee.EmploymentDetails.LeaverPayAgain);
        }

        [Fact]
        public void Dashboard_EntriesTypedSavedAndSubmitted_ComeBackToPayrollEachUnderItsKind()
        {
            // A user of its own, in a folder of its own, so the dashboard holds this payroll only.
            InOwnFolder("dashboard", (form, dir) =>
            {
                // Set before the controller sends, so the payroll belongs to the user who signs in
                // below.
                Environment.SetEnvironmentVariable("SignInUser", "dash@acme.test");
                var c = _f.Controller();
                c.SendTimesheetAddEmployee(new Employee { ProductEID = 201, Code = "D1", Surname = "Dale", PaymentFrequency = PayFrequency.Weekly });
                // Four fields, one each for hours, adjustment, annual salary and holiday, so each
                // kind can be checked on its way back.
                c.SendTimesheet(null, "", "W", 1, 2026, "RALVERO", "LK-2", 8, "Dash Ltd", "123/D", new DateTime(2026, 4, 10), false,
                    new TimesheetConfiguration { PayFrequency = PayFrequency.Weekly, TimesheetFields = new List<TimesheetField> { new TimesheetField { ColumnAlias = "Basic Hours", Type = ElementType.Hours, ProductID = 1 },
                        new TimesheetField { ColumnAlias = "Bonus", Type = ElementType.Adjustment, ProductID = 2 }, new TimesheetField { ColumnAlias = "Salary", Type = ElementType.AnnualSalary, ProductID = 3 },
                        new TimesheetField { ColumnAlias = "Holiday", Type = ElementType.Holiday, ProductID = 4 } } }, DateTime.MinValue, DateTime.MinValue, false);
                var pid = c.WorkflowResult.Payroll.PID;
                // Unlocking makes the sent period available to the remote user, which enables the
                // new-timesheet button.
                c.UnlockTimesheet(null, pid, "W", 1, 2026);
                var rpe = SignIn(form);
                Assert.True(PumpUntil(() => rpe.Controls.Find("btnGetNewTimesheet", true).Any(x => x.Visible && x.Enabled)));
                Assert.Contains("There is a new timesheet available for 2026/2027 Weekly - Week 1. Do you want to download this now?", Messages(() => Find<Button>(rpe, "btnGetNewTimesheet").PerformClick(), "Yes").Single());
                Action<string> tile = text => Find<Control>(rpe, "tbrMenu").Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
                tile("Payroll Entry");
                Assert.True(PumpUntil(() => rpe.Controls.Find("grdEmployees", true).Any(g => g.Visible)));
                // The single Holiday field appears as two grid columns, "(From)" and "(To)".
                EnterAndSave(rpe, ("Basic Hours", 0, "37.5"), ("Bonus", 0, "150"), ("Salary", 0, "25000"), ("Holiday (From)", 0, "2026-04-07"), ("Holiday (To)", 0, "2026-04-08"));
                tile("Home");
                // Back on Home, the period is saved to the cloud and then submitted, each
                // confirmed by one message box.
                Assert.Equal(new[] { "2026/2027 Weekly - Week 1 was saved successfully." }, Messages(() => Find<Button>(rpe, "btnSaveToCloud").PerformClick()));
                Assert.Equal(new[] { "The payroll data for 2026/2027 Weekly - Week 1 has been successfully sent and is ready for download by the payroll user." }, Messages(() => Find<Button>(rpe, "btnSubmit").PerformClick()));
                // Saving to the cloud changed the period's status only; it is named after its payroll.
                var period = System.Threading.Tasks.Task.Run(() => c.PayrollPeriodAPI.GetPayrollPeriodsAsync(pid)).Result.Single();
                // Compared as one tuple: name, tax year, period number and status.
                Assert.Equal(("Dash Ltd", 2026, 1, PayrollStatus.Submitted), (period.Name, period.TaxYear, period.PeriodNo, period.Status));
                System.Threading.Tasks.Task.Run(() => c.GetTimesheet(null, pid, "W", 1, 2026)).Wait();
                var data = c.WorkflowResult.Payroll.Periods[0].Employees.Single().PeriodData;
                // Each entry comes back in its own list, formatted with at most two decimals; no
                // statutory payment is created.
                Assert.Equal(new[] { "Basic Hours 37.5" }, data.Hours.Select(h => h.Field.ColumnAlias + " " + h.Hours?.ToString("0.##")));
                Assert.Equal(new[] { "Bonus 150" }, data.Adjustments.Select(a => a.Field.ColumnAlias + " " + a.Value?.ToString("0.##")));
                Assert.Equal(new[] { "Salary 25000" }, data.Salaries.Select(a => a.Field.ColumnAlias + " " + a.AnnualSalary?.ToString("0.##")));
                Assert.Equal(new[] { "Holiday 07/04/2026 08/04/2026" }, data.Holidays.Select(h => h.Field.ColumnAlias + " " + h.StartDate?.ToString("dd/MM/yyyy") + " " + h.EndDate?.ToString("dd/MM/yyyy")));
                Assert.True(data.StatPayments == null || data.StatPayments.Count == 0);
                rpe.DisposeApp();
            });
        }

        [Fact]
        public void ProvisionUser_LinkThenRemove_RaisesBothEventsAndKeepsThePayrollId()
        {
            var saved = new List<string>();
            var wrapper = new ProvisionUserWrapper();
            // Each event records its direction, address and frequency, so the list shows their
            // order.
            wrapper.ProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved.Add("linked " + email + " " + frequency);
            wrapper.UnProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved.Add("removed " + email + " " + frequency);
            wrapper.Initialise(_f.ConfigDir, "", "RALVERO", "LK-9", 9, "999/Z", "Zeta Ltd");
            wrapper.AddPayFrequency(PayFrequency.Weekly, true, "");
            wrapper.ShowProvisionUsers(false);
            var prvu = (Control)typeof(ProvisionUserWrapper).GetField("prvuform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            Find<Control>(prvu, "txtEmail").Text = "remote@zeta.test";
            // The same button first links and then removes; each wait allows 40 seconds for its
            // event.
            Find<Button>(prvu, "btnLinkOrRemove").PerformClick();
            Assert.True(PumpUntil(() => saved.Count == 1, 40));
            Find<Button>(prvu, "btnLinkOrRemove").PerformClick();
            Assert.True(PumpUntil(() => saved.Count == 2, 40));
            Assert.Equal(new[] { "linked remote@zeta.test Weekly", "removed remote@zeta.test Weekly" }, saved);
            // Off the UI thread: its synchronization context waits for a loop nobody pumps here.
            var payrolls = System.Threading.Tasks.Task.Run(() => _f.Controller().PayrollAPI.GetPayrollsAsync()).Result;
            // The wrapper keeps the remote payroll's ID, which the server lists under the given
            // name.
            Assert.Contains(payrolls, p => p.PID == wrapper.RemotePayrollId && p.Name == "Zeta Ltd");
            wrapper.Dispose();
        }

        [Fact]
        public void ProgressManagerWrapper_Resend_MailsALinkedUser_AndRefusesAnUnknownAddress()
        {
            var c = _f.Controller();
            // Provisions a user for a new payroll off the UI thread, as at the note above.
            Assert.True(System.Threading.Tasks.Task.Run(() => c.ProvisionUser(null, "", "RALVERO", "LK-8", 8, "Resend Ltd", "888/R", "resend@acme.test", "W", false, false).Result).Result);
            var wrapper = new ProgressManagerWrapper();
            // In test mode (the fixture's test service is its live one).
            wrapper.Initialise(_f.ConfigDir, c.WorkflowResult.Payroll.PID, "RALVERO", "LK-8", 8, "888/R", "Resend Ltd", true);
            // Two frequencies, each with an address: only the weekly one is provisioned.
            wrapper.AddPayFrequency(PayFrequency.Weekly, true, "resend@acme.test");
            wrapper.AddPayFrequency(PayFrequency.Monthly, true, "nobody@acme.test");
            wrapper.ShowProvisionUsers(false);
            var prvu = (Control)typeof(ProgressManagerWrapper).GetField("prvuform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            // Reaches the wrapper's controller through PRVU's private field to check that test
            // mode took effect.
            Assert.True(((RemoteEntryPayrollModule.RemoteEntryPayrollController)typeof(PRVU).GetField("_remoteEntryController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prvu)).Configuration.TestMode);
            var resend = prvu.Controls.Find("btnResend", true).OfType<Button>().ToList();

            resend[0].PerformClick();
            // The first Resend, for the provisioned user, makes the server record a reset mail to
            // that address.
            Assert.True(PumpUntil(() => _f.Server.Mails.Any(m => (string)m["EmailAddress"] == "resend@acme.test" && ((string)m["Endpoint"]).ToLowerInvariant() == "users/resetpassword")));
            // The second Resend is refused with a message naming the unknown address.
            Assert.Contains("No user with the email address nobody@acme.test.", Messages(() => resend[1].PerformClick()).Single());
            wrapper.Dispose();
        }

        [Fact]
        public void ConfigureTimesheet_AddedFieldComesBackInTSConfig_AndOnlyItCanBeRemoved()
        {
            var wrapper = new ConfigureTimesheetWrapper();
            // Bonus is in the layout the timesheet was sent with, so it cannot be removed later.
            wrapper.SetTSConfig(new TimesheetConfiguration { Name = "Weekly", TimesheetFields = new List<TimesheetField> { new TimesheetField { ColumnAlias = "Bonus", Type = ElementType.Adjustment, ProductID = 2 } } });
            wrapper.ResetAvailableFields();
            wrapper.AddAvailableField(new TimesheetField { ColumnAlias = "Bonus", Type = ElementType.Adjustment, ProductID = 2 });
            wrapper.AddAvailableField(new TimesheetField { ColumnAlias = "Commission", Type = ElementType.Adjustment, ProductID = 3 });
            wrapper.AddDefaultFields();
            wrapper.Initialise();
            wrapper.ShowConfigureTimesheet(false);
            PumpUntil(() => false, 1);
            var tsc = (Control)typeof(ConfigureTimesheetWrapper).GetField("configControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            var tree = Find<TreeView>(tsc, "tvAvailableFields");
            // Looks through the root nodes and their direct children only, for the node captioned
            // Commission.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })).First(n => n.Text == "Commission");
            // PerformClick is called through reflection because the control is found only as
            // Control.
            Find<Control>(tsc, "btnRight").GetType().GetMethod("PerformClick").Invoke(Find<Control>(tsc, "btnRight"), null);
            Assert.True(wrapper.IsDirty);
            Assert.Equal(new[] { "Bonus", "Commission" }, wrapper.TSConfig.TimesheetFields.Select(f => f.ColumnAlias));
            // A field the timesheet was sent with stays; one added here can be taken off again.
            Action<string> remove = text =>
            {
                var item = Find<ListView>(tsc, "lbSelectedFields").Items.Cast<ListViewItem>().First(i => i.Text == text);
                item.Focused = item.Selected = true;
                Find<Control>(tsc, "btnLeft").GetType().GetMethod("PerformClick").Invoke(Find<Control>(tsc, "btnLeft"), null);
            };
            // Removing Bonus is refused with a message, and the layout keeps it.
            Assert.StartsWith("You cannot remove a field from the timesheet configuration", Messages(() => remove("Bonus")).Single());
            remove("Commission");
            Assert.Equal(new[] { "Bonus" }, wrapper.TSConfig.TimesheetFields.Select(f => f.ColumnAlias));
            wrapper.Dispose();
        }

        [Fact]
        public void Picker_GivesBackTheItemSet_AndRefusesAnUnknownOne()
        {
            var wrapper = new GenericRadioButtonPickerWrapper();
            // A comma-separated list of items; only Weekly and Monthly exist.
            wrapper.Initialise("Weekly,Monthly", false);
            var selected = new List<string>();
            wrapper.ItemsSelectedEvent += () => selected.Add(wrapper.GetSelectedItem());
            Assert.True(wrapper.SetSelectedItem("Monthly"));
            // An item not in the list is refused and leaves Monthly selected.
            Assert.False(wrapper.SetSelectedItem("Yearly"));
            wrapper.ShowForm(false);
            var picker = (Control)typeof(GenericRadioButtonPickerWrapper).GetField("vpform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            // Select raises the event once, and the handler reads Monthly back.
            Find<Button>(picker, "btnSelect").PerformClick();
            Assert.Equal(new[] { "Monthly" }, selected);
            wrapper.Dispose();
        }

        [Fact]
        public void ExportPassPhrase_TicksEachRule_AndCompletesOnlyWhenConfirmed()
        {
            var completed = new List<string>();
            var eav = new EAV();
            eav.AuthCompletedEvent += (password, success) => completed.Add(password + " " + success);
            eav.InitView();
            // Six characters, all lower case and a digit: only the lower-case and number-or-symbol
            // rules tick.
            Find<TextBox>(eav, "txtPassword").Text = "lower1";
            Assert.False(Find<CheckBox>(eav, "chkMinimumLength").Checked);
            Assert.False(Find<CheckBox>(eav, "chkUpperChar").Checked);
            Assert.True(Find<CheckBox>(eav, "chkLowerChar").Checked);
            Assert.True(Find<CheckBox>(eav, "chkNumberOrSymbol").Checked);
            Find<TextBox>(eav, "txtPassword").Text = "Export2026!";
            Find<TextBox>(eav, "txtConfirm").Text = "Export2026!";
            // OK with matching boxes completes with the typed phrase and true; Cancel completes
            // with an empty phrase and false.
            Find<Button>(eav, "btnOK").PerformClick();
            Find<Button>(eav, "btnCancel").PerformClick();
            Assert.Equal(new[] { "Export2026! True", " False" }, completed);
        }

        private class SearchProbe : SearchView
        {
            public bool Match(int type, string search, Employee e, bool? full = null)
            {
                // Exposes both protected overloads: with no flag the short overload is called.
                return full == null ? IsSearchMatch(type, search, e) : IsSearchMatch(type, search, e, full.Value);
            }
        }

        [Fact]
        public void SearchMatching_PrefixCompletesButFilteringFindsAnyPart()
        {
            var probe = new SearchProbe();
            var smith = new Employee { Code = "E10", Surname = "Goldsmith", Forename = "Ann" };
            // With the flag false only a prefix matches, so SMITH fails and GOLD succeeds; the
            // default overload finds SMITH anywhere in the name.
            Assert.False(probe.Match(2, "SMITH", smith, false));
            Assert.True(probe.Match(2, "GOLD", smith, false));
            Assert.True(probe.Match(2, "SMITH", smith));
            // An empty search matches; an unknown type number matches nothing.
            Assert.True(probe.Match(2, "", smith, false));
            Assert.False(probe.Match(99, "E", smith));
        }
    }
}
