/*
 * Drives the MEPW publisher UI classes end to end against a MyePayWindowApiServer running in
 * process, so every publish, login and error path talks HTTP to a local fake. Each test gets a
 * fresh server seeded with one bureau user and one employer holding two portal users. Connect
 * points a UI object's credentials and settings at that server. While a dialog blocks, a
 * UserDriver hands each new form to Answer or a custom lambda, and MepwHostCallbacks records which
 * host callbacks fire and in what order. Assertions then read back what the server stored or what
 * the UI objects hold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces;
using MyePayWindowServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using MepwSettings = Brarozo.Payroll.Components.MyePayWindowPublisher.Models.Properties.Settings;

namespace Publishers.Tests
{
    /// <summary>The host's late-bound callback object.</summary>
    public class MepwHostCallbacks
    {
        /// <summary>
        /// Holds one entry per callback in call order. OnFixError appends the error's Description,
        /// so a test can tell which row was chosen.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public void OnLogin(MEPWLoginUI ui) => Calls.Add("OnLogin");
        public void OnPopulate(MEPWPublishUI ui) => Calls.Add("OnPopulate");
        public void OnUpdate(MEPWPublishUI ui) => Calls.Add("OnUpdate");
        public void OnFixError(IMEPWError error) => Calls.Add("OnFixError " + error.Description);
    }

    /// <summary>
    /// Shares the "Publishers UI" xUnit collection with the Modulr tests so they never run in
    /// parallel, since all of them drive forms through the same Application.OpenForms.
    /// </summary>
    [Collection("Publishers UI")]
    public class MepwTests : IDisposable
    {
        /// <summary>
        /// The employer id the server is seeded with; a test that sets Employer.EmployerUID to it
        /// sees the two seeded portal users.
        /// </summary>
        private const string BureauUID = "0b7d6f0e-5a43-4c4e-9d55-3f1f6c0a2e11";
        private readonly MyePayWindowApiServer server;
        private readonly MepwHostCallbacks host = new MepwHostCallbacks();

        public MepwTests()
        {
            // The portal encrypts the system account password with the key in the publisher's config.
            server = new MyePayWindowApiServer(MyePayWindowApiServer.FreePort(), "client", "client-secret", MepwSettings.Default.Load().EncryptionKey,
                new[] { new PortalUser { Username = "bureau", Password = "pw" } });
            // Seeds two portal users under BureauUID, Maria Owen as user-0 and Tom Pryce as
            // user-1; the index from Select becomes the UserUID suffix.
            server.AddEmployer(BureauUID, "Harbour Bakery Ltd", new[] { "Maria Owen", "Tom Pryce" }.Select((n, i) => new JObject
            {
                ["UserUID"] = "user-" + i, ["FirstName"] = n.Split(' ')[0], ["LastName"] = n.Split(' ')[1]
            }));
            server.Start();
        }

        /// <summary>
        /// xUnit creates a new MepwTests instance for each test, so every test starts and stops its
        /// own server.
        /// </summary>
        public void Dispose() => server.Stop();

        private MEPWPublishUI Connect(string password = "pw") => Connect(new MEPWPublishUI(), password);

        /// <summary>
        /// Generic so login-only and publish UIs share one setup. Both endpoints point at the same
        /// server URL, and the client id and secret come from the server so the token request
        /// matches what it expects.
        /// </summary>
        private T Connect<T>(T ui, string password) where T : MEPWLoginUI
        {
            ui.Username = "bureau";
            ui.Password = password;
            ui.LoadConfiguration(new MepwSettings
            {
                myePayWindowUri = server.Url, AuthenticationServiceUri = server.Url,
                AuthenticationServiceClientId = server.ClientId, AuthenticationServiceClientSecret = server.ClientSecret
            });
            return ui;
        }

        /// <summary>
        /// On a confirm form it clicks Yes. On the user selector it ticks only rows whose second
        /// and third columns, joined by a space, match a listed name (e.g. "Tom Pryce"), then
        /// clicks OK. Login forms are cancelled, message boxes closed, and any other form is left
        /// alone.
        /// </summary>
        private static void Answer(Form form, params string[] users)
        {
            if (form is ConfirmPublishForm) UserDriver.Find<Button>(form, "YesButton").PerformClick();
            else if (form is UserSelectorForm)
            {
                foreach (ListViewItem item in UserDriver.Find<ListView>(form, "userListView").Items)
                    item.Checked = users.Contains(item.SubItems[1].Text + " " + item.SubItems[2].Text);
                UserDriver.Find<Button>(form, "OKButton").PerformClick();
            }
            else if (form is MEPWLoginForm) UserDriver.Find<Button>(form, "cancelButton").PerformClick();
            else if (form.GetType().Name == "MessageBoxForm") form.Close();
        }

        /// <summary>Employer, two departments, three employees with payslips, a P45, P60s and a pension letter.</summary>
        private static void Populate(MEPWPublishUI ui, string missingLastNameOf = null)
        {
            ui.Employer.Name = "Quayside Joinery Ltd";
            ui.AddDepartment(1, "Workshop");
            ui.AddDepartment(2, "Office");
            foreach (var n in new[] { 101, 102, 103 })
            {
                var e = ui.AddEmployee(n, "J" + n, null);
                // Only the employee whose Id equals missingLastNameOf gets an empty last name; for
                // example, "J102" blanks employee 102, and null leaves all three valid.
                e.UserDetails.LastName = "J" + n == missingLastNameOf ? "" : "Surname" + n;
                var p = ui.AddPayslip(n, "J" + n, null);
                p.Frequency = 12;
                p.Year = 2026;
                p.PayDate = new DateTime(2026, 4, 30);
                // P60s go to 101 and 102 only, and 103 alone gets the P45, so each document type
                // maps to a known subset of employees.
                if (n < 103) ui.AddP60(n, "J" + n, null).Year = 2026;
            }
            ui.AddP45(103, "J103", null).TaxCode = "BR";
            ui.AddPensionLetter(101, "J101", null).Letter = 1;
        }

        [Fact]
        public void PublishSendsEmployerDataInOrder()
        {
            var ui = Connect();
            Populate(ui);
            using (new UserDriver(f => Answer(f)))
                Assert.Equal(DialogResult.Yes, ui.ShowPublishDialog(host));

            var held = server.Employers[ui.Employer.EmployerUID];
            // The UIDs the server holds for the three employees, in the order they were sent. The
            // assertions below check that payslips follow this order, the P45 goes to the third,
            // P60s to the first two and the pension letter to the first.
            var uids = held.Employees.Select(e => (string)e["UserUID"]).ToList();
            Assert.Equal(new[] { "Workshop", "Office" }, held.AnalysisGroups.Select(g => (string)g["Name"]));
            Assert.Equal(3, uids.Distinct().Count(u => !string.IsNullOrEmpty(u)));
            Assert.Equal(uids, held.PayslipRuns.Single()["Payslips"].Select(p => (string)p["UserUID"]));
            Assert.Equal(uids[2], (string)held.P45s.Single()["UserUID"]);
            Assert.Equal(uids.Take(2), held.P60Runs.Single()["P60s"].Select(p => (string)p["UserUID"]));
            Assert.Equal(uids[0], (string)held.PensionLetters.Single()["UserUID"]);
            // In this publisher the callback order is login, then populate, then update.
            Assert.Equal(new[] { "OnLogin", "OnPopulate", "OnUpdate" }, host.Calls);
        }

        [Fact]
        public void PublishUnderACommaDecimalCultureSendsThePayslips()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator; the test expects all three payslips to
            // arrive under it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var ui = Connect();
                Populate(ui);
                using (new UserDriver(f => Answer(f)))
                    Assert.Equal(DialogResult.Yes, ui.ShowPublishDialog(host));
                Assert.Equal(3, server.Employers[ui.Employer.EmployerUID].PayslipRuns.Single()["Payslips"].Count());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void DocumentsFromFolderGoToChosenUsers()
        {
            var folder = Path.Combine(Path.GetTempPath(), "mepw-docs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "journal.pdf"), "%PDF-1.4 journal");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a document");
            var ui = Connect();
            // Using the seeded employer makes the user selector offer Maria Owen and Tom Pryce.
            ui.Employer.EmployerUID = BureauUID;
            // An empty string from AddDocumentsFolder is taken as success.
            Assert.Equal(string.Empty, ui.AddDocumentsFolder(folder));

            using (new UserDriver(f => Answer(f, "Tom Pryce")))
                Assert.Equal(DialogResult.Yes, ui.ShowPublishDialog(host));

            // A single document arrives, so notes.txt is not sent. It goes to user-1, which is Tom
            // Pryce as ticked by Answer, with its bytes unchanged.
            var document = Assert.Single(server.Employers[BureauUID].Documents);
            Assert.Equal("user-1", document.UserUID);
            Assert.Equal("journal.pdf", document.FileName);
            Assert.Equal("%PDF-1.4 journal", System.Text.Encoding.UTF8.GetString(document.Content));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ErrorsListCallsBackForChosenRow()
        {
            var errorsUI = new MEPWErrorsUI();
            errorsUI.ClearErrors();
            errorsUI.AddError(1, "Employee", 102, "Ben Cole", "Error: The LastName field is required");
            errorsUI.AddError(2, "Payslip", 103, "Cara Dunn", "Error: The UserUID field is required");
            errorsUI.ShowErrorsForm(host);
            var grid = UserDriver.Find<DataGridView>(Application.OpenForms.OfType<MEPWErrorsForm>().Single(), "errorsDataGridView");
            Assert.Equal(2, grid.Rows.Count);
            // Selects the second row, whose name column holds Cara Dunn. It then raises the grid's
            // protected OnCellContentDoubleClick through reflection, since DataGridView has no
            // public way to fire it; the event args name the same cell, column 2 row 1.
            grid.CurrentCell = grid.Rows[1].Cells[2];
            typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 1) });
            errorsUI.CloseErrorsForm();

            // Only the chosen row's error reaches the host, and CloseErrorsForm leaves no errors
            // form open.
            Assert.Equal(new[] { "OnFixError Cara Dunn" }, host.Calls);
            Assert.Empty(Application.OpenForms.OfType<MEPWErrorsForm>());
        }

        [Fact]
        public void LoginCallsOnLogin_EmptyPasswordIsAskedFor()
        {
            var messages = new List<string>();
            // Clicks login. If that set a DialogResult, the dialog is closing and nothing more is
            // done; otherwise it stayed open, so its message is recorded and the dialog is
            // cancelled.
            Action<Form> logIn = form =>
            {
                UserDriver.Find<Button>(form, "loginButton").PerformClick();
                if (form.DialogResult != DialogResult.None) return;
                messages.Add(UserDriver.Find<Label>(form, "messageLabel").Text);
                UserDriver.Find<Button>(form, "cancelButton").PerformClick();
            };
            using (new UserDriver(logIn))
            {
                Assert.Equal(DialogResult.Yes, Connect(new MEPWLoginUI(), "pw").ShowLoginDialog(host));
                Assert.Equal(DialogResult.Cancel, Connect(new MEPWLoginUI(), "").ShowLoginDialog(host));
            }

            Assert.Equal(new[] { "OnLogin" }, host.Calls);
            // Only the empty-password dialog stayed open, and OnLogin fired once, for the
            // successful login.
            Assert.Equal(new[] { "Password required" }, messages);
        }

        [Fact]
        public void WrongPasswordShowsLoginMessage()
        {
            var ui = Connect("wrong");
            Populate(ui);
            string message = null;
            using (new UserDriver(f =>
            {
                // The message label is read before Answer cancels the login form.
                if (f is MEPWLoginForm) message = UserDriver.Find<Label>(f, "messageLabel").Text;
                Answer(f);
            }))
                Assert.Equal(DialogResult.Cancel, ui.ShowPublishDialog(host));

            Assert.Equal("The user name or password is incorrect.", message);
            // Only the seeded employer exists on the server, so nothing was published under the
            // wrong password.
            Assert.Empty(server.Employers.Values.Where(e => e.EmployerUID != BureauUID));
        }

        [Fact]
        public void BadEmployeeGetsItsErrorsAndItsReportsAreBlocked()
        {
            var ui = Connect();
            // Blanking J102's last name makes the second employee fail; employees[1] below is that
            // employee, in the order Populate added them.
            Populate(ui, "J102");
            using (new UserDriver(f => Answer(f)))
                ui.ShowPublishDialog(host);

            var employees = ui.Items.OfType<Employee>().ToList();
            Assert.Equal(new[] { "UserDetails.LastName: The UserDetails.LastName field is missing or not valid." }, employees[1].Errors);
            Assert.Null(employees[0].Errors);
            // The failed employee's payslip is blocked while 101's is not, so an error holds back
            // only that employee's own reports.
            Assert.True(ui.Items.OfType<Payslip>().Single(p => p.EeID == 102).IsBlocked);
            Assert.False(ui.Items.OfType<Payslip>().Single(p => p.EeID == 101).IsBlocked);
        }

        [Fact]
        public void NullConvertersSendSentinelsAsNull()
        {
            // A default Employee, and a P60 with only ForeignTaxOffset set, go through Json.NET.
            // The unset fields must serialize as JSON null, while the set offset is kept as 12.5.
            var employee = new Employee();
            var p60 = new P60(new Employer()) { ForeignTaxOffset = 12.5m };
            var employeeJson = JObject.Parse(JsonConvert.SerializeObject(employee));
            var p60Json = JObject.Parse(JsonConvert.SerializeObject(p60));

            Assert.Equal(JTokenType.Null, employeeJson["UserUID"].Type);
            Assert.Equal(JTokenType.Null, employeeJson["ihrid"].Type);
            Assert.Equal(JTokenType.Null, employeeJson["EmployeeDetails"]["LeaveDate"].Type);
            Assert.Equal(JTokenType.Null, employeeJson["EmployeeDetails"]["DeptID"].Type);
            Assert.Equal(JTokenType.Null, p60Json["ExpatForeignTax"].Type);
            Assert.Equal(12.5m, (decimal)p60Json["ForeignTaxOffset"]);
        }

        [Fact]
        public void TokenCountsAsExpiredTenSecondsBeforeExp()
        {
            var auth = new MEPWAuthConnector(new Uri(server.Url), new Uri(server.Url), server.ClientId, server.ClientSecret);
            server.TokenLifetimeSeconds = 3600;
            // With a one-hour lifetime, two calls return the same cached token.
            var longLived = new Authenticator("bureau", "pw", auth);
            Assert.Equal(longLived.GetAccessToken(), longLived.GetAccessToken());

            // A nine-second lifetime already falls inside the ten-second margin named by the test.
            // The test therefore expects the next call, made just over a second later, to fetch a
            // different token and IsValid to be false.
            server.TokenLifetimeSeconds = 9;
            var shortLived = new Authenticator("bureau", "pw", auth);
            var first = shortLived.GetAccessToken();
            System.Threading.Thread.Sleep(1100);
            Assert.NotEqual(first, shortLived.GetAccessToken());
            Assert.False(shortLived.IsValid());
        }
    }
}
