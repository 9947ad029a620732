using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RemoteEntryWebModels;
using RemotePayrollEntryComponents.UI;
using RemotePayrollEntryComponents.UI.Helpers.Wrapper;
using Xunit;

namespace RemoteEntry.Tests
{
    /// <summary>The screens (020) as the remote user and the host use them, under Xvfb, against the replacement server.</summary>
    [Collection("server")]
    public class ScreenTests
    {
        private readonly ServerFixture _f;

        public ScreenTests(ServerFixture f)
        {
            _f = f;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Pumps the message loop until the condition holds (async handlers resume on it).</summary>
        private static bool PumpUntil(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        [Fact]
        public void App_FirstSignIn_SetsTheOfflinePasswordAndOpensTheDashboard()
        {
            var rpe = new RPE();
            var form = new Form();
            form.Controls.Add(rpe);
            form.Show();
            rpe.ShowAuth();
            Assert.True(PumpUntil(() => rpe.Controls.Find("txtConfirm", true).Any(c => c.Visible)));
            Find<TextBox>(rpe, "txtPassword").Text = "Offline2026!";
            Find<TextBox>(rpe, "txtConfirm").Text = "Offline2026!";
            Find<Button>(rpe, "btnSignIn").PerformClick();
            Assert.True(PumpUntil(() => rpe.Controls.Find("pnlContent", true).Any(p => p.Controls.OfType<DashboardView>().Any())));
            Assert.True(File.Exists(Path.Combine(_f.ConfigDir, "RPESys_payroll@acme.test.json")));
            form.Dispose();
        }

        [Fact]
        public void ProvisionUser_LinkThenRemove_RaisesBothEventsAndKeepsThePayrollId()
        {
            var saved = new List<string>();
            var wrapper = new ProvisionUserWrapper();
            wrapper.ProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved.Add("linked " + email + " " + frequency);
            wrapper.UnProvisionedFrequencySavedEvent += (email, frequency, payrollEmail) => saved.Add("removed " + email + " " + frequency);
            wrapper.Initialise(_f.ConfigDir, "", "RALVERO", "LK-9", 9, "999/Z", "Zeta Ltd");
            wrapper.AddPayFrequency(PayFrequency.Weekly, true, "");
            wrapper.ShowProvisionUsers(false);
            var prvu = (Control)typeof(ProvisionUserWrapper).GetField("prvuform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
            Find<Control>(prvu, "txtEmail").Text = "remote@zeta.test";
            Find<Button>(prvu, "btnLinkOrRemove").PerformClick();
            Assert.True(PumpUntil(() => saved.Count == 1, 40));
            Find<Button>(prvu, "btnLinkOrRemove").PerformClick();
            Assert.True(PumpUntil(() => saved.Count == 2, 40));
            Assert.Equal(new[] { "linked remote@zeta.test Weekly", "removed remote@zeta.test Weekly" }, saved);
            // Off the UI thread: its synchronization context waits for a loop nobody pumps here.
            var payrolls = System.Threading.Tasks.Task.Run(() => _f.Controller().PayrollAPI.GetPayrollsAsync()).Result;
            Assert.Contains(payrolls, p => p.PID == wrapper.RemotePayrollId && p.Name == "Zeta Ltd");
            wrapper.Dispose();
        }

        [Fact]
        public void ConfigureTimesheet_AddedFieldComesBackInTSConfig()
        {
            var wrapper = new ConfigureTimesheetWrapper();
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
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })).First(n => n.Text == "Commission");
            Find<Control>(tsc, "btnRight").GetType().GetMethod("PerformClick").Invoke(Find<Control>(tsc, "btnRight"), null);
            Assert.True(wrapper.IsDirty);
            Assert.Equal(new[] { "Bonus", "Commission" }, wrapper.TSConfig.TimesheetFields.Select(f => f.ColumnAlias));
            wrapper.Dispose();
        }

        [Fact]
        public void Picker_GivesBackTheItemSet_AndRefusesAnUnknownOne()
        {
            var wrapper = new GenericRadioButtonPickerWrapper();
            wrapper.Initialise("Weekly,Monthly", false);
            var selected = new List<string>();
            wrapper.ItemsSelectedEvent += () => selected.Add(wrapper.GetSelectedItem());
            Assert.True(wrapper.SetSelectedItem("Monthly"));
            Assert.False(wrapper.SetSelectedItem("Yearly"));
            wrapper.ShowForm(false);
            var picker = (Control)typeof(GenericRadioButtonPickerWrapper).GetField("vpform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper);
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
            Find<TextBox>(eav, "txtPassword").Text = "lower1";
            Assert.False(Find<CheckBox>(eav, "chkMinimumLength").Checked);
            Assert.False(Find<CheckBox>(eav, "chkUpperChar").Checked);
            Assert.True(Find<CheckBox>(eav, "chkLowerChar").Checked);
            Assert.True(Find<CheckBox>(eav, "chkNumberOrSymbol").Checked);
            Find<TextBox>(eav, "txtPassword").Text = "Export2026!";
            Find<TextBox>(eav, "txtConfirm").Text = "Export2026!";
            Find<Button>(eav, "btnOK").PerformClick();
            Find<Button>(eav, "btnCancel").PerformClick();
            Assert.Equal(new[] { "Export2026! True", " False" }, completed);
        }

        private class SearchProbe : SearchView
        {
            public bool Match(int type, string search, Employee e, bool? full = null)
            {
                return full == null ? IsSearchMatch(type, search, e) : IsSearchMatch(type, search, e, full.Value);
            }
        }

        [Fact]
        public void SearchMatching_PrefixCompletesButFilteringFindsAnyPart()
        {
            var probe = new SearchProbe();
            var smith = new Employee { Code = "E10", Surname = "Goldsmith", Forename = "Ann" };
            Assert.False(probe.Match(2, "SMITH", smith, false));
            Assert.True(probe.Match(2, "GOLD", smith, false));
            Assert.True(probe.Match(2, "SMITH", smith));
            Assert.True(probe.Match(2, "", smith, false));
            Assert.False(probe.Match(99, "E", smith));
        }
    }
}
