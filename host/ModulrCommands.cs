/*
 * Runs the Modulr publisher components from JSON input: log-in, publishing payments, the audit,
 * and a round trip through config-value encryption. Publish and Audit share Send. Send hands a
 * ModulrCaller holding the input to the dialog, and the caller's OnPopulate adds the accounts and
 * payments while keeping its own list of the payments. When any payment comes back with errors,
 * ShowErrors turns each error message into a row of the errors list and double-clicks the chosen
 * row. FormDriver is shared with the myePayWindow commands: it polls the open forms on a WinForms
 * timer and hands each visible form once to a command's answer function.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.ModulrPublisher.UI;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;
using Newtonsoft.Json.Linq;

namespace Host
{
    /// <summary>
    /// Modulr faster payments: log-in check, publish payments (with the errors list for
    /// rejected ones), the payments audit and config value encryption. The Modulr URLs come from
    /// Brarozo.Payroll.Components.ModulrPublisher.dll.config (stubs/ModulrServer on 127.0.0.1:5019).
    /// </summary>
    internal static class ModulrCommands
    {
        /// <summary>modulr-login input.json: {username, password}.</summary>
        public static int Login(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var ui = new ModulrLoginUI { Username = (string)input["username"], Password = (string)input["password"] };
            DialogResult result;
            using (new FormDriver(form =>
            {
                // Only the login form is answered; any other form returns false and is offered
                // again on the next tick.
                if (!(form is ModulrLoginForm)) return false;
                return FormDriver.LogIn(form);
            }))
                result = ui.ShowLoginDialog(new ModulrCaller());
            Console.WriteLine("ShowLoginDialog: " + result);
            return result == DialogResult.Yes ? 0 : 2;
        }

        /// <summary>
        /// modulr-publish input.json: {username, password, accounts:[{accountName, sourceAccount}],
        /// chooseAccount, payments:[...], fixRow}. Accounts and payments are added in OnPopulate.
        /// </summary>
        public static int Publish(string[] args) => Send(JObject.Parse(File.ReadAllText(Program.Arg(args, 0))), false);

        /// <summary>
        /// modulr-audit input.json: the publish input with {year, month, week}. The period's
        /// payments are shown in the audit form, then sent through ShowAuditDialog.
        /// </summary>
        public static int Audit(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            // A missing year, month or week becomes 0.
            var audit = new ModulrAuditUI { Year = (int?)input["year"] ?? 0, Month = (int?)input["month"] ?? 0, Week = (int?)input["week"] ?? 0 };
            // The payments array must be present here, because iterating a null token throws; each
            // entry is filled through the same ModulrCaller.Fill that publishing uses.
            foreach (var p in input["payments"]) ModulrCaller.Fill(audit.AddPayment(), p);
            DialogResult result;
            using (new FormDriver(form =>
            {
                // The audit form is recognised by its payments grid rather than by its type; forms
                // without the grid are left for later ticks.
                var grid = form.Controls.Find("paymentsDataGridView", true).OfType<DataGridView>().FirstOrDefault();
                if (grid == null) return false;
                Console.WriteLine("Audit form \"{0}\": {1} row(s)", form.Text, grid.Rows.Count);
                Console.WriteLine("  " + string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText)));
                foreach (DataGridViewRow row in grid.Rows)
                    Console.WriteLine("  " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => c.FormattedValue)));
                // The audit form is closed once its header and rows have been printed; the audit
                // input is then sent through Send with audit set to true.
                form.Close();
                return true;
            }))
                result = audit.ShowAuditForm(new ModulrCaller());
            Console.WriteLine("ShowAuditForm: " + result);
            return Send(input, true);
        }

        /// <summary>The publish (or audit) dialog for the input's accounts and payments.</summary>
        private static int Send(JObject input, bool audit)
        {
            var ui = new ModulrPublishUI { Username = (string)input["username"], Password = (string)input["password"] };
            var caller = new ModulrCaller { Input = input };
            // Starts as None and stays None for the audit dialog, whose return value is not
            // captured.
            var result = DialogResult.None;
            using (new FormDriver(form =>
            {
                if (form is ModulrPaymentDetailsForm)
                {
                    var accounts = FormDriver.Find<ComboBox>(form, "accountComboBox");
                    // If chooseAccount matches no entry exactly, FindStringExact returns -1 and
                    // the combo box is left with no selection.
                    accounts.SelectedIndex = accounts.FindStringExact((string)input["chooseAccount"]);
                    Console.WriteLine("Payment details: account {0}; {1}", accounts.Text, FormDriver.Find<Label>(form, "totalLabel").Text);
                    FormDriver.Find<Button>(form, "okButton").PerformClick();
                    return true;
                }
                if (form is ModulrLoginForm)
                {
                    Console.WriteLine("Login form: " + FormDriver.Find<Label>(form, "messageLabel").Text);
                    // The login form is always cancelled here, so a publish whose stored
                    // credentials are refused does not retry with others.
                    FormDriver.Find<Button>(form, "cancelButton").PerformClick();
                    return true;
                }
                return FormDriver.AnswerMessageBox(form);
            }))
            {
                if (audit) ui.ShowAuditDialog(caller, false);
                else result = ui.ShowPublishDialog(caller, false);
            }

            // Only the publish branch prints the result, because the audit dialog gives none back.
            Console.WriteLine(audit ? "ShowAuditDialog returned" : "ShowPublishDialog: " + result);
            foreach (var error in ui.Errors) Console.WriteLine("Error " + error);
            var payments = caller.Payments;
            foreach (var p in payments)
                Console.WriteLine("Payment {0} {1} {2:N2} from {3}: sent={4}{5}", p.EmployeeCode, p.Reference, p.Amount, p.SubmittedSourceAccountIDAndName, p.IsSent,
                    p.HasError ? " errors: " + string.Join("; ", p.Errors) : "");

            // The errors list is built only when at least one payment carries errors; fixRow
            // defaults to 0.
            if (payments.Any(p => p.HasError)) ShowErrors(payments, caller, (int?)input["fixRow"] ?? 0);
            // && binds tighter than ||, so the exit code is 0 when publishing returned Yes, or
            // when an audit had payments and every one was sent; for example, an audit with 2 of 3
            // payments sent returns 2.
            return result == DialogResult.Yes || audit && payments.Any() && payments.All(p => p.IsSent) ? 0 : 2;
        }

        /// <summary>The errors list as the host fills it from the rejected payments.</summary>
        private static void ShowErrors(IEnumerable<Payment> payments, ModulrCaller caller, int fixRow)
        {
            var errorsUI = new ModulrErrorsUI();
            errorsUI.ClearErrors();
            var id = 0;
            // A separate error row is added for each message of each rejected payment, with ids
            // running across all of them; two payments with 2 and 1 messages get ids 1, 2 and 3.
            foreach (var p in payments.Where(p => p.HasError))
                foreach (var message in p.Errors)
                {
                    var error = errorsUI.AddError();
                    error.Id = ++id;
                    error.SourceType = "Payment";
                    // SourceId carries the employee id, and ReferenceCode carries the employee
                    // code that OnFixError prints.
                    error.SourceId = p.EmployeeID;
                    error.ReferenceCode = p.EmployeeCode;
                    error.Description = $"{p.Forename} {p.Surname}";
                    error.Message = message;
                }

            errorsUI.ShowErrorsForm(caller);
            // Single throws unless exactly one errors form is open once ShowErrorsForm has
            // returned.
            var form = Application.OpenForms.OfType<ModulrErrorsForm>().Single();
            var grid = FormDriver.Find<DataGridView>(form, "errorsDataGridView");
            for (var i = 0; i < 10; i++) Application.DoEvents();
            Console.WriteLine("Errors list: {0} row(s)", grid.Rows.Count);
            foreach (DataGridViewRow row in grid.Rows)
                Console.WriteLine("  " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)));
            FormDriver.DoubleClickRow(grid, fixRow);
            errorsUI.CloseErrorsForm();
            Console.WriteLine("Errors list closed");
        }

        /// <summary>modulr-encrypt value: EncryptString, then DecryptString of the result.</summary>
        public static int Encrypt(string[] args)
        {
            var ui = new ModulrLoginUI();
            // The decrypted line shows whether DecryptString restores the original value from
            // EncryptString's output.
            var encrypted = ui.EncryptString(Program.Arg(args, 0));
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + ui.DecryptString(encrypted));
            return 0;
        }
    }

    /// <summary>The host's late-bound callback object (the vb6Caller).</summary>
    public class ModulrCaller
    {
        /// <summary>
        /// Must be set before the dialog calls OnPopulate, which reads the accounts and payments
        /// from it.
        /// </summary>
        public JObject Input;
        /// <summary>
        /// Collects every payment that OnPopulate creates, so Send can report their sent and error
        /// state afterwards; a second OnPopulate call would append to the same list.
        /// </summary>
        public List<Payment> Payments = new List<Payment>();

        public void OnLogin(ModulrLoginUI loginUI) => Console.WriteLine("OnLogin: " + loginUI.Username);

        public void OnPopulate(ModulrPublishUI publishUI)
        {
            foreach (var a in Input["accounts"])
            {
                var account = publishUI.AddPaymentAccount();
                account.AccountName = (string)a["accountName"];
                account.SourceAccount = (string)a["sourceAccount"];
            }

            foreach (var p in Input["payments"])
                Payments.Add(Fill(publishUI.AddPayment(), p));
            // Input["accounts"] must exist, as with the foreach loops above.
            Console.WriteLine("OnPopulate: {0} account(s), {1} payment(s)", Input["accounts"].Count(), Payments.Count);
        }

        /// <summary>Fills a payment from the input's payment p.</summary>
        public static Payment Fill(Payment payment, JToken p)
        {
            // The casts on employeeId and amount throw when the value is missing, while month,
            // week and year default to 0.
            payment.EmployeeID = (int)p["employeeId"];
            payment.EmployeeCode = (string)p["employeeCode"];
            payment.Forename = (string)p["forename"];
            payment.Surname = (string)p["surname"];
            payment.Destination.Name = (string)p["name"];
            payment.Destination.SortCode = (string)p["sortCode"];
            payment.Destination.AccountNumber = (string)p["accountNumber"];
            payment.Amount = (decimal)p["amount"];
            payment.Reference = (string)p["reference"];
            payment.SetPaymentDate((DateTime)p["paymentDate"]);
            payment.MonthNo = (int?)p["month"] ?? 0;
            payment.WeekNo = (int?)p["week"] ?? 0;
            payment.Year = (int?)p["year"] ?? 0;
            return payment;
        }

        /// <summary>
        /// Counts only the payments this caller added, not anything else the publish UI holds.
        /// </summary>
        public void OnUpdate(ModulrPublishUI publishUI) => Console.WriteLine("OnUpdate: sent {0} of {1}", Payments.Count(p => p.IsSent), Payments.Count);

        public void OnFixError(IModulrError error) => Console.WriteLine("OnFixError: {0} {1}: {2}", error.ReferenceCode, error.Description, error.Message);
    }

    /// <summary>
    /// Plays the user's part in the forms a job opens: every visible open form is handed once to
    /// the answer, which returns whether it took it.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so the answer function can touch forms
        /// directly, but it ticks only while a message loop is running.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 300 };
        /// <summary>
        /// Holds the forms already taken, so a form that is still open is not answered twice.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public FormDriver(Func<Form, bool> answer)
        {
            timer.Tick += (s, e) =>
            {
                // The open forms are copied into a list first, because answering can close forms
                // and change Application.OpenForms during the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // HashSet.Add returns false for a form that was already taken; a form is added
                    // before it is answered and removed again when the answer declines it, so it
                    // is retried on a later tick.
                    if (!form.Visible || !answered.Add(form)) continue;
                    if (!answer(form)) answered.Remove(form);
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();

        /// <summary>
        /// The search includes nested controls; First throws when no control has the name, and the
        /// cast throws when the control is of another type.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).First();

        /// <summary>Prints and closes a message box (Mono's MessageBoxForm).</summary>
        public static bool AnswerMessageBox(Form form)
        {
            // The form is recognised by its type name, and its text is read from a private field
            // through reflection; if that field is absent, the message prints empty.
            if (form.GetType().Name != "MessageBoxForm") return false;
            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
            Console.WriteLine("Message box \"{0}\": {1}", form.Text, text);
            form.Close();
            return true;
        }

        /// <summary>Clicks a login form's Log in; where the form refuses, prints its message and clicks Cancel.</summary>
        public static bool LogIn(Form form)
        {
            Find<Button>(form, "loginButton").PerformClick();
            // A DialogResult still at None after the click means the form stayed open, so its
            // message is printed and Cancel closes it.
            if (form.DialogResult == DialogResult.None)
            {
                Console.WriteLine("Login form: " + Find<Label>(form, "messageLabel").Text);
                Find<Button>(form, "cancelButton").PerformClick();
            }
            return true;
        }

        /// <summary>Does what a double-click on the row's first cell does.</summary>
        public static void DoubleClickRow(DataGridView grid, int row)
        {
            // Selects the row's first visible cell and raises the grid's protected
            // OnCellContentDoubleClick through reflection, so handlers of CellContentDoubleClick
            // run for that cell.
            grid.CurrentCell = grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row) });
        }
    }
}
