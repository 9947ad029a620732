/*
 * Exercises the Modulr publisher UI against a ModulrApiServer running in process with separate API
 * and authentication URLs. It also defines the UserDriver that the MEPW tests use. Each test
 * starts a fresh server with one user and clears the process-wide cached token, then Connect
 * points a login or publish UI at that server. During a publish, the host's OnPopulate runs the
 * test's Populate hook to add accounts and payments, and UserDriver answers the forms that appear.
 * The test then checks the batches the server received, the payment states and the recorded
 * callback order; the remaining tests call AuthHelper, Payments and the encryption methods
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.ModulrPublisher.UI;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;
using ModulrServer;
using Xunit;
using ModulrSettings = Brarozo.Payroll.Components.ModulrPublisher.Models.Properties.Settings;

namespace Publishers.Tests
{
    /// <summary>The host's late-bound callback object.</summary>
    public class ModulrHostCallbacks
    {
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Hook run inside OnPopulate; tests replace it to add the accounts and payments a publish
        /// should send, and the default adds nothing.
        /// </summary>
        public Action<ModulrPublishUI> Populate = ui => { };

        public void OnLogin(ModulrLoginUI ui) => Calls.Add("OnLogin");
        /// <summary>
        /// Records the call before running the hook, so the entry is present even if the hook
        /// throws.
        /// </summary>
        public void OnPopulate(ModulrPublishUI ui) { Calls.Add("OnPopulate"); Populate(ui); }
        public void OnUpdate(ModulrPublishUI ui) => Calls.Add("OnUpdate");
        public void OnFixError(IModulrError error) => Calls.Add("OnFixError " + error.Message);
    }

    /// <summary>Plays the user: hands every newly visible form to the answer once.</summary>
    internal sealed class UserDriver : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer, so each tick runs on the UI thread inside the modal loop of
        /// whichever dialog is blocking the test.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public UserDriver(Action<Form> answer)
        {
            timer.Tick += (s, e) =>
            {
                // HashSet.Add returns false for a form already handled, so each form is answered
                // once even if it stays open over many ticks. ToList copies the matches first
                // because answering can close forms and change OpenForms.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
                {
                    // Where the form's type has a private msgbox_text field its value is logged,
                    // otherwise the caption. Entries read as type name, a colon, then the text,
                    // e.g. "MessageBoxForm:Payment Submission(s) successful".
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                    Seen.Add(form.GetType().Name + ":" + (text ?? form.Text));
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Searches child controls recursively by name; First throws if none has that name, and the
        /// cast throws if it is of another type.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).First();

        /// <summary>
        /// Disposing stops the timer, so forms opened after the using block ends are left alone.
        /// </summary>
        public void Dispose() => timer.Dispose();
    }

    [Collection("Publishers UI")]
    public class ModulrTests : IDisposable
    {
        private readonly ModulrApiServer server;
        private readonly ModulrHostCallbacks host = new ModulrHostCallbacks();

        public ModulrTests()
        {
            server = new ModulrApiServer(ModulrApiServer.FreePort(), "client", "client-secret",
                new[] { new ModulrUser { Username = "bureau", Password = "pw" } }).Start();
            // The token is cached process-wide; each test signs in to its own server.
            AuthenticationToken.Instance.Token = null;
        }

        public void Dispose() => server.Stop();

        /// <summary>
        /// Settings go in before the credentials, the reverse of the MEPW Connect. The API and auth
        /// endpoints are the server's two URLs, and the password defaults to the one the server
        /// knows.
        /// </summary>
        private T Connect<T>(T ui, string password = "pw") where T : ModulrLoginUI
        {
            var settings = new ModulrSettings
            {
                ModulrUri = server.ApiUrl, AuthenticationServiceUri = server.AuthUrl,
                AuthenticationServiceClientId = server.ClientId, AuthenticationServiceClientSecret = server.ClientSecret
            };
            ui.LoadConfiguration(settings);
            ui.Username = "bureau";
            ui.Password = password;
            return ui;
        }

        private static void Login(Form form)
        {
            // Other forms are ignored. If DialogResult is still None after the login click, the
            // dialog refused the login and stayed open, so it is cancelled to let the test finish.
            if (!(form is ModulrLoginForm)) return;
            UserDriver.Find<Button>(form, "loginButton").PerformClick();
            if (form.DialogResult == DialogResult.None) UserDriver.Find<Button>(form, "cancelButton").PerformClick();
        }

        [Fact]
        public void LoginCheckCallsOnLogin()
        {
            var ui = Connect(new ModulrLoginUI());
            using (new UserDriver(Login))
                Assert.Equal(DialogResult.Yes, ui.ShowLoginDialog(host));
            Assert.Equal(new[] { "OnLogin" }, host.Calls);
        }

        [Fact]
        public void WrongPasswordIsForbidden()
        {
            var ui = Connect(new ModulrLoginUI(), "wrong");
            string message = null;
            using (new UserDriver(form =>
            {
                UserDriver.Find<Button>(form, "loginButton").PerformClick();
                message = UserDriver.Find<Label>(form, "messageLabel").Text;
                UserDriver.Find<Button>(form, "cancelButton").PerformClick();
            }))
                Assert.Equal(DialogResult.Cancel, ui.ShowLoginDialog(host));
            Assert.Equal("Access forbidden, please check credentials.", message);
            // A refused login leaves the process-wide token unset.
            Assert.Null(AuthenticationToken.Instance.Token);
        }

        [Fact]
        public void WrongPasswordAfterSignInIsRefused()
        {
            string message;
            // The first sign-in succeeds and caches a token. The second, with the wrong password,
            // must still be refused, so a cached token alone does not pass ValidateUser.
            Assert.True(Connect(new ModulrLoginUI()).ValidateUser(out message));
            Assert.False(Connect(new ModulrLoginUI(), "wrong").ValidateUser(out message));
            Assert.Equal("Access forbidden, please check credentials.", message);
        }

        private void Populate(ModulrPublishUI ui, string badSortCode = null)
        {
            // The second account, Wages with source A2, is the one ChooseWages picks by index 1.
            var first = ui.AddPaymentAccount();
            first.AccountName = "Payroll";
            first.SourceAccount = "A1";
            var second = ui.AddPaymentAccount();
            second.AccountName = "Wages";
            second.SourceAccount = "A2";
            for (var i = 1; i <= 3; i++)
            {
                var p = ui.AddPayment();
                p.EmployeeID = i;
                p.Destination.Name = "Employee " + i;
                // Sort codes are 401271 to 401273; a given badSortCode replaces only payment 2's.
                p.Destination.SortCode = i == 2 && badSortCode != null ? badSortCode : "40127" + i;
                p.Destination.AccountNumber = "3192681" + i;
                // Amounts are 100 × i + 0.25, giving 100.25, 200.25 and 300.25.
                p.Amount = 100m * i + 0.25m;
                p.Reference = "SALARY MARCH";
                p.SetPaymentDate(new DateTime(2026, 3, 27));
            }
        }

        private static void ChooseWages(Form form)
        {
            if (form is ModulrPaymentDetailsForm)
            {
                // Index 1 is the second account Populate added, so payments should leave from A2.
                UserDriver.Find<ComboBox>(form, "accountComboBox").SelectedIndex = 1;
                UserDriver.Find<Button>(form, "okButton").PerformClick();
            }
            else if (form.GetType().Name == "MessageBoxForm") form.Close();
        }

        [Fact]
        public void PublishSendsPaymentsFromChosenAccount()
        {
            var ui = Connect(new ModulrPublishUI());
            host.Populate = u => Populate(u);
            UserDriver user;
            DialogResult result;
            // The driver is kept in a variable so its Seen log can be checked after the using
            // block.
            using (user = new UserDriver(ChooseWages))
                result = ui.ShowPublishDialog(host);

            Assert.Equal(DialogResult.Yes, result);
            Assert.Empty(ui.Errors);
            var batch = Assert.Single(server.Batches);
            Assert.Equal(new[] { "A2", "A2", "A2" }, batch.Payments.Select(p => (string)p["sourceAccountId"]));
            Assert.Equal(new[] { 100.25m, 200.25m, 300.25m }, batch.Payments.Select(p => (decimal)p["amount"]));
            Assert.Contains("MessageBoxForm:Payment Submission(s) successful", user.Seen);
            // Here populate runs before login, unlike the MEPW publish.
            Assert.Equal(new[] { "OnPopulate", "OnLogin", "OnUpdate" }, host.Calls);
        }

        [Fact]
        public void RejectedPaymentIsListedInErrors()
        {
            var ui = Connect(new ModulrPublishUI());
            var payments = new List<Payment>();
            // Payments are captured when the hook runs so the test can inspect their state after
            // the dialog returns.
            host.Populate = u => { Populate(u, "40-12"); payments.AddRange(u.Items.OfType<Payment>()); };
            using (new UserDriver(ChooseWages))
                Assert.Equal(DialogResult.No, ui.ShowPublishDialog(host));

            var batch = Assert.Single(server.Batches);
            // Payment 2, with sort code 40-12, is missing from the batch, and the dialog returned
            // No.
            Assert.Equal(new[] { 100.25m, 300.25m }, batch.Payments.Select(p => (decimal)p["amount"]));
            Assert.False(payments[1].IsSent);
            Assert.Equal(new[] { "destination.sortCode: Sort code must be 6 digits" }, payments[1].Errors);
            Assert.False(payments[0].HasError);

            // A fresh errors UI is filled with the rejected payment's message to check the
            // fix-error callback apart from the publish.
            var errorsUI = new ModulrErrorsUI();
            errorsUI.ClearErrors();
            var error = errorsUI.AddError();
            error.Message = payments[1].Errors[0];
            errorsUI.ShowErrorsForm(host);
            var grid = UserDriver.Find<DataGridView>(Application.OpenForms.OfType<ModulrErrorsForm>().Single(), "errorsDataGridView");
            Assert.Equal(1, grid.Rows.Count);
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // Raises the protected double-click handler through reflection for the only cell,
            // column 0 row 0.
            typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            errorsUI.CloseErrorsForm();
            Assert.Contains("OnFixError destination.sortCode: Sort code must be 6 digits", host.Calls);
            Assert.Empty(Application.OpenForms.OfType<ModulrErrorsForm>());
        }

        [Fact]
        public void SecondPublishOnTheSameObjectCanBeCancelled()
        {
            var ui = Connect(new ModulrPublishUI());
            host.Populate = u => Populate(u);
            using (new UserDriver(ChooseWages))
                Assert.Equal(DialogResult.Yes, ui.ShowPublishDialog(host));
            // The same UI object is shown a second time; cancelling the payment details form makes
            // the dialog return Cancel.
            using (new UserDriver(form => { if (form is ModulrPaymentDetailsForm) UserDriver.Find<Button>(form, "cancelButton").PerformClick(); }))
                Assert.Equal(DialogResult.Cancel, ui.ShowPublishDialog(host));
        }

        [Fact]
        public void AuditFormListsThePeriodsPayments()
        {
            var audit = new ModulrAuditUI { Year = 2027, Month = 1 };
            foreach (var code in new[] { "E010", "E011" })
            {
                var payment = audit.AddPayment();
                payment.EmployeeCode = code;
                payment.Destination.SortCode = "608371";
            }
            var rows = new List<string>();
            using (new UserDriver(form =>
            {
                foreach (DataGridViewRow row in UserDriver.Find<DataGridView>(form, "paymentsDataGridView").Rows)
                    rows.Add((string)row.Cells[0].FormattedValue);
                form.Close();
            }))
                audit.ShowAuditForm(host);

            Assert.Equal(new[] { "E010", "E011" }, rows);
        }

        [Fact]
        public void AuditDialogWithoutPasswordAsksForItAndSendsNothing()
        {
            // An empty password makes the login form ask for one, and the test cancels it.
            var ui = Connect(new ModulrPublishUI(), "");
            host.Populate = u => Populate(u);
            string message = null;
            using (new UserDriver(form =>
            {
                if (form is ModulrLoginForm)
                {
                    message = UserDriver.Find<Label>(form, "messageLabel").Text;
                    UserDriver.Find<Button>(form, "cancelButton").PerformClick();
                }
                else ChooseWages(form);
            }))
                ui.ShowAuditDialog(host);

            Assert.Equal("Password required", message);
            Assert.Empty(server.Batches);
            // Only OnPopulate fires: the cancelled login means no OnLogin, no OnUpdate and no
            // batch on the server.
            Assert.Equal(new[] { "OnPopulate" }, host.Calls);
        }

        [Fact]
        public void ConfigValueEncryptsAndDecryptsBack()
        {
            var ui = new ModulrLoginUI();
            // Round-trips a string through the UI's encryption; the ciphertext must differ from
            // the input and decrypt back to it.
            var encrypted = ui.EncryptString("Data Source=payroll");
            Assert.NotEqual("Data Source=payroll", encrypted);
            Assert.Equal("Data Source=payroll", ui.DecryptString(encrypted));
        }

        [Fact]
        public void SignatureHeadersForFixedValues()
        {
            // A fixed token, secret, nonce and UTC time make the headers repeatable, so the exact
            // Authorization value can be compared.
            var headers = new AuthHelper("tok123", "hmac-secret")
                .GetHeaders("5b7e0c1d-nonce", new DateTime(2026, 3, 27, 10, 0, 0, DateTimeKind.Utc))
                .ToDictionary(h => h.Key, h => h.Value);

            // Date is in RFC 1123 form in GMT. The Authorization value lists date and x-mod-nonce
            // as its headers, and the expected signature is percent-encoded (%2F, %2B, %3D).
            Assert.Equal("Fri, 27 Mar 2026 10:00:00 GMT", headers["Date"]);
            Assert.Equal("5b7e0c1d-nonce", headers["x-mod-nonce"]);
            Assert.Equal("Signature keyId=\"tok123\",algorithm=\"hmac-sha1\",headers=\"date x-mod-nonce\",signature=\"UqYL2KNx%2Fx8K%2Bh%2F07C5BmqsuJp8%3D\"",
                headers["Authorization"]);
        }

        [Fact]
        public void PayloadHasShortDatesStrictProcessingAndNoCoreFields()
        {
            var payment = new Payment { Amount = 10.5m, Reference = "SALARY MARCH" };
            payment.SetPaymentDate(new DateTime(2026, 3, 27, 13, 45, 0));
            // Content is read synchronously as the request body text.
            var json = ((HttpContent)new Payments(new[] { payment }).Content).ReadAsStringAsync().Result;

            // The time 13:45 is dropped, leaving a date-only paymentDate. The body must also end
            // with strictProcessing set to true and contain no TypeAKA or Submission names.
            Assert.Contains("\"paymentDate\":\"2026-03-27\"", json);
            Assert.EndsWith(", \"strictProcessing\": true}", json);
            Assert.DoesNotContain("TypeAKA", json);
            Assert.DoesNotContain("Submission", json);
        }
    }
}
