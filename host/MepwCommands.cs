/*
 * Runs the myePayWindow publisher components from JSON input files, standing in for the user and
 * printing what each component shows and returns. Publish and Login call the component's Show*
 * method inside a FormDriver, whose answer function clicks through the sign-in, user selection and
 * confirm forms as they appear. Errors opens the errors form without a driver, reads its grid
 * directly, then double-clicks a row. MepwCaller is passed to each Show* call and its callbacks
 * only print. Publish and Login return 0 when the dialog result is Yes and 2 otherwise; Errors
 * always returns 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI;
using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.InteropInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Host
{
    /// <summary>
    /// myePayWindow: sign-in, publish an employer's data and documents, and the errors
    /// list. The portal URLs come from Brarozo.Payroll.Components.MyePayWindowPublisher.dll.config
    /// (stubs/MyePayWindowServer on 127.0.0.1:5023).
    /// </summary>
    internal static class MepwCommands
    {
        /// <summary>
        /// mepw-publish input.json: {username, password, retypePassword, employer, departments,
        /// employees, payslips, p45s, p60s, pensionLetters, documents, documentsFolder, chooseUsers}.
        /// Each person item is {no, code, uid, data}; data fills the object the Add* call returns.
        /// </summary>
        public static int Publish(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var ui = new MEPWPublishUI { Username = (string)input["username"], Password = (string)input["password"] };
            Fill(ui.Employer, input["employer"]);
            // This is applied after Fill, so the input's IsChanged is the value left in place,
            // whatever Fill's property assignments did to it.
            if (input["employer"]?["IsChanged"] != null) ui.Employer.IsChanged = (bool)input["employer"]["IsChanged"];
            foreach (var d in Items(input, "departments")) ui.AddDepartment((int)d["id"], (string)d["name"]);
            // Each Add* call returns the object it created, and Fill populates that object from
            // the item's data; an item with no data keeps the defaults Add* gave it.
            foreach (var e in Items(input, "employees")) Fill(ui.AddEmployee((int)e["no"], (string)e["code"], (string)e["uid"]), e["data"]);
            foreach (var p in Items(input, "payslips")) Fill(ui.AddPayslip((int)p["no"], (string)p["code"], (string)p["uid"]), p["data"]);
            foreach (var p in Items(input, "p45s")) Fill(ui.AddP45((int)p["no"], (string)p["code"], (string)p["uid"]), p["data"]);
            foreach (var p in Items(input, "p60s")) Fill(ui.AddP60((int)p["no"], (string)p["code"], (string)p["uid"]), p["data"]);
            foreach (var p in Items(input, "pensionLetters")) Fill(ui.AddPensionLetter((int)p["no"], (string)p["code"], (string)p["uid"]), p["data"]);
            foreach (var d in Items(input, "documents"))
                ui.AddDocument((string)d["path"], (string)d["notes"], (string)d["type"], (string)d["submittedBy"], (string)d["uid"]);
            // The returned value is printed in quotes, so an empty result still shows up as "".
            if (input["documentsFolder"] != null)
                Console.WriteLine("AddDocumentsFolder: \"{0}\"", ui.AddDocumentsFolder((string)input["documentsFolder"]));

            // Entries are matched against "second subitem + space + third subitem" of each user
            // row; for example, subitems "A" and "B" match the entry "A B".
            var chooseUsers = Items(input, "chooseUsers").Select(u => (string)u).ToList();
            DialogResult result;
            // The driver's timer only ticks while a message loop runs, so it must be live during
            // the modal ShowPublishDialog call; disposing it afterwards stops the polling.
            using (new FormDriver(form =>
            {
                if (form is MEPWLoginForm)
                {
                    Console.WriteLine("Login form: " + FormDriver.Find<Label>(form, "messageLabel").Text);
                    // With no retypePassword the sign-in is cancelled; otherwise the retyped
                    // password replaces the text box contents before Log in is clicked.
                    if (input["retypePassword"] == null)
                        FormDriver.Find<Button>(form, "cancelButton").PerformClick();
                    else
                    {
                        FormDriver.Find<TextBox>(form, "passwordTextBox").Text = (string)input["retypePassword"];
                        FormDriver.Find<Button>(form, "loginButton").PerformClick();
                    }
                    // Returning true keeps the form in the driver's answered set, so it is not
                    // handed over again on later ticks.
                    return true;
                }
                if (form is UserSelectorForm)
                {
                    var list = FormDriver.Find<ListView>(form, "userListView");
                    foreach (ListViewItem item in list.Items)
                        item.Checked = chooseUsers.Contains(item.SubItems[1].Text + " " + item.SubItems[2].Text);
                    Console.WriteLine("User selection: {0} user(s), chosen {1}", list.Items.Count, string.Join(", ", chooseUsers));
                    FormDriver.Find<Button>(form, "OKButton").PerformClick();
                    return true;
                }
                if (form is ConfirmPublishForm)
                {
                    Console.WriteLine("Confirm publish: " + FormDriver.Find<Label>(form, "MessageLabel").Text.Replace("\n", " ").Replace("\t", " "));
                    FormDriver.Find<Button>(form, "YesButton").PerformClick();
                    return true;
                }
                // Any other form goes to the message-box handler, which returns false for
                // non-message-box forms, so they are offered again on the next tick.
                return FormDriver.AnswerMessageBox(form);
            }))
                result = ui.ShowPublishDialog(new MepwCaller(), false);

            Console.WriteLine("ShowPublishDialog: " + result);
            foreach (var error in ui.Errors) Console.WriteLine("Error " + error);
            Console.WriteLine("Employer {0}: sent={1}", ui.Employer.EmployerUID, ui.Employer.IsSent);
            // The employer is left out because it was printed just above; the label is a report's
            // UserUID, then an employee's, then an analysis group's Name.
            foreach (var item in ui.Items.Where(i => !(i is Employer)))
                Console.WriteLine("{0} {1}: sent={2} blocked={3}{4}", item.TypeAKA, (item as IMEPWReport)?.UserUID ?? (item as Employee)?.UserUID ?? (item as AnalysisGroup)?.Name,
                    item.IsSent, item.IsBlocked, item.HasError ? " errors: " + string.Join("; ", item.Errors) : "");
            return result == DialogResult.Yes ? 0 : 2;
        }

        /// <summary>mepw-login input.json: {username, password}; the sign-in form's Log in is clicked.</summary>
        public static int Login(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var ui = new MEPWLoginUI { Username = (string)input["username"], Password = (string)input["password"] };
            DialogResult result;
            using (new FormDriver(form =>
            {
                // Forms other than the sign-in form are treated as possible message boxes; LogIn
                // itself clicks Cancel when the form refuses the credentials.
                if (!(form is MEPWLoginForm)) return FormDriver.AnswerMessageBox(form);
                return FormDriver.LogIn(form);
            }))
                result = ui.ShowLoginDialog(new MepwCaller());
            Console.WriteLine("ShowLoginDialog: " + result);
            return result == DialogResult.Yes ? 0 : 2;
        }

        /// <summary>
        /// mepw-errors input.json: {errors:[{id, sourceType, sourceId, description, message}], fixRow}.
        /// </summary>
        public static int Errors(string[] args)
        {
            var input = JObject.Parse(File.ReadAllText(Program.Arg(args, 0)));
            var errorsUI = new MEPWErrorsUI();
            // Errors are cleared before the input's errors are added, so the form shows only this
            // input's list.
            errorsUI.ClearErrors();
            foreach (var e in Items(input, "errors"))
                errorsUI.AddError((int)e["id"], (string)e["sourceType"], (int)e["sourceId"], (string)e["description"], (string)e["message"]);
            errorsUI.ShowErrorsForm(new MepwCaller());

            // ShowErrorsForm returns while its form stays open; Single throws unless exactly one
            // errors form is open.
            var form = Application.OpenForms.OfType<MEPWErrorsForm>().Single();
            // Pending window messages are given a chance to run before the grid is read.
            for (var i = 0; i < 10; i++) Application.DoEvents();
            var grid = FormDriver.Find<DataGridView>(form, "errorsDataGridView");
            Console.WriteLine("Errors form \"{0}\": {1} row(s)", form.Text, grid.Rows.Count);
            foreach (DataGridViewRow row in grid.Rows)
                Console.WriteLine("  " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(c => c.FormattedValue)));
            // fixRow defaults to row 0, and that row must exist in the grid.
            FormDriver.DoubleClickRow(grid, (int?)input["fixRow"] ?? 0);
            errorsUI.CloseErrorsForm();
            // Prints true once no errors form remains open after CloseErrorsForm.
            Console.WriteLine("Errors form closed: {0}", !Application.OpenForms.OfType<MEPWErrorsForm>().Any());
            return 0;
        }

        /// <summary>
        /// A missing key, or a value that is not an array, yields an empty array, so the loops that
        /// use it run zero times.
        /// </summary>
        private static JToken[] Items(JObject input, string name) => (input[name] as JArray)?.ToArray() ?? new JToken[0];

        private static void Fill(object target, JToken data)
        {
            // The token is turned back into JSON text and its members are written into the
            // existing object; null data leaves the target untouched.
            if (data != null) JsonConvert.PopulateObject(data.ToString(), target);
        }
    }

    /// <summary>The host's late-bound callback object (the vb6Caller).</summary>
    public class MepwCaller
    {
        public void OnLogin(MEPWLoginUI loginUI) => Console.WriteLine("OnLogin: " + loginUI.Username);

        public void OnPopulate(MEPWPublishUI publishUI) => Console.WriteLine("OnPopulate: {0} item(s)", publishUI.Items.Count);

        /// <summary>
        /// Counts the items marked as sent against all the items the publish UI holds.
        /// </summary>
        public void OnUpdate(MEPWPublishUI publishUI) => Console.WriteLine("OnUpdate: sent {0} of {1}", publishUI.Items.Count(i => i.IsSent), publishUI.Items.Count);

        public void OnFixError(IMEPWError error) => Console.WriteLine("OnFixError: {0} {1} {2}: {3}", error.SourceType, error.SourceId, error.Description, error.Message);
    }
}
