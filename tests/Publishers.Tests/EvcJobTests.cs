/*
 * Tests of the EVC controllers against the in-memory server held by EvcFixture, whose lists show
 * what each request delivered. Submission builds a publisher controller with an employer, the
 * given employees, one pay period for each employee and a year-to-date for the first employee
 * only. The tests send it and check the DialogResult, the server's lists, the per-item errors and
 * the encrypted cache kept under EVC_Submissions when sending fails. Other tests cover opt-in
 * status, deleting an employee, string encryption for settings and the subject access request
 * dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.UI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Publishers.Tests
{
    public class EvcJobTests
    {
        private static EVCPublisherController Submission(EvcFixture evc, params EVCEmployee[] employees)
        {
            var controller = evc.Join(new EVCPublisherController());
            controller.Employer.EmployerId = evc.EmployerId;
            controller.Employer.Name = "Acme Ltd";
            controller.AddEmployees(employees);
            foreach (var employee in employees)
                controller.AddEmployeePayPeriod(evc.PayPeriod(employee.EmployeeId, 1));
            // Only the first employee gets a year-to-date, so the server should receive exactly
            // one.
            controller.AddEmployeeYearToDate(new EVCEmployeeYearToDate { EmployerId = evc.EmployerId, EmployeeId = employees[0].EmployeeId, TaxYear = 2024, TotalGrossEarnings = 2500m });
            return controller;
        }

        [Fact]
        public void Submit_SendsEmployerEmployeesPayPeriodsAndYearToDates()
        {
            using (var evc = new EvcFixture())
            {
                var controller = Submission(evc, evc.Employee("1"), evc.Employee("2"));

                // Yes means every item was accepted.
                Assert.Equal(DialogResult.Yes, controller.SendSubmission());
                Assert.Equal("Acme Ltd", (string)evc.Server.Employers.Single()["employerName"]);
                Assert.Equal(new[] { "1", "2" }, evc.Server.Employees.Select(e => (string)e["employeeIDFromProduct"]));
                Assert.Equal(2, evc.Server.PayPeriods.Count);
                Assert.Equal(2500m, (decimal)evc.Server.YearToDates.Single()["totalGrossEarnings"]);
            }
        }

        [Fact]
        public void Submit_ItemLackingRequiredField_ShowsItsFieldErrorAndSendsTheRest()
        {
            using (var evc = new EvcFixture())
            {
                // An empty surname fails the server's required-field check for that employee only.
                var controller = Submission(evc, evc.Employee("1"), evc.Employee("2", surname: ""));

                Assert.Equal(DialogResult.No, controller.SendSubmission());
                // The controller-level error is keyed by the submission type name, while the field
                // message is attached to the failing employee item.
                Assert.Contains(controller.Errors, e => e.StartsWith("EVCEmployeesSubmission"));
                Assert.Equal(new[] { "surname: The surname field is required." }, controller.Items.OfType<EVCEmployee>().Last().Errors);
                // The valid employee in the same batch is still stored.
                Assert.Equal("1", (string)evc.Server.Employees.Single()["employeeIDFromProduct"]);
            }
        }

        [Fact]
        public void Submit_ServiceDown_CachesEncryptedAndSendsThemFirstNextRun()
        {
            using (var evc = new EvcFixture())
            {
                // With the server down nothing is accepted, and the submission is written to the
                // cache instead.
                evc.Server.Down = true;
                Assert.Equal(DialogResult.No, Submission(evc, evc.Employee("1")).SendSubmission());
                var files = Directory.GetFiles(Path.Combine("EVC_Submissions", evc.EmployerId));
                // Three cache files sit under a folder named after the employer id, relative to
                // the working directory. The employee file holds no surname in plain text, so its
                // content is encrypted.
                Assert.Equal(3, files.Length);
                Assert.DoesNotContain("Smith", File.ReadAllText(files.Single(f => f.Contains("_EVCEmployee_"))));

                evc.Server.Down = false;
                // A new controller with only employee 2 and no pay periods shows that cached items
                // are sent first. Employee 1 arrives before employee 2, and the single pay period
                // is the cached one.
                var next = evc.Join(new EVCPublisherController());
                next.Employer.EmployerId = evc.EmployerId;
                next.Employer.Name = "Acme Ltd";
                next.AddEmployee(evc.Employee("2"));

                Assert.Equal(DialogResult.Yes, next.SendSubmission());
                Assert.Equal(new[] { "1", "2" }, evc.Server.Employees.Select(e => (string)e["employeeIDFromProduct"]));
                Assert.Single(evc.Server.PayPeriods);
                // Once the cached items are sent, the employer's cache folder is removed.
                Assert.False(Directory.Exists(Path.Combine("EVC_Submissions", evc.EmployerId)));
            }
        }

        [Fact]
        public void OptIn_SetsTheServersOptInStatus()
        {
            using (var evc = new EvcFixture())
            {
                // The server starts with opt-in off, so only the dialog can turn it on.
                evc.Server.Employers.Add(new JObject { ["employerId"] = evc.EmployerId, ["wrOptIn"] = false });
                var controller = evc.Join(new EVCManagementController());
                var employer = controller.AddEmployer(new EVCEmployer { EmployerId = evc.EmployerId, Name = "Acme Ltd", WROptIn = true });
                EVCEmployer updated = null;
                controller.OnEmployerUpdate += e => updated = e;

                Assert.Equal(DialogResult.Yes, controller.ShowOptInDialog(employer));
                Assert.True((bool)evc.Server.Employers.Single()["wrOptIn"]);
                // The update event hands back the same instance that was passed in.
                Assert.Same(employer, updated);

                var publisher = evc.Join(new EVCPublisherController());
                publisher.Employer.EmployerId = evc.EmployerId;
                publisher.Employer.Name = "Acme Ltd";
                publisher.Employer.WROptIn = true;
                // The argument decides the status that is sent, overriding the employer's WROptIn
                // of true.
                Assert.True(publisher.SendOptInStatus(false));
                Assert.False((bool)evc.Server.Employers.Single()["wrOptIn"]);
            }
        }

        [Fact]
        public void Delete_RemovesEmployeeFromServerAndItsCachedItems()
        {
            using (var evc = new EvcFixture())
            {
                Submission(evc, evc.Employee("1"), evc.Employee("2")).SendSubmission();
                // Caches a second pay period for both employees, so the delete can be seen to
                // prune cached items as well as server data.
                CacheUtility.SaveToFile(new Cache<EVCEmployeePayPeriod>(new[] { evc.PayPeriod("1", 2), evc.PayPeriod("2", 2) }), "<internal-encryption-key>");

                Assert.Equal(DialogResult.Yes, evc.Join(new EVCEmployeeDeleteController()).ShowDialog(evc.Employee("1")));
                Assert.Equal("2", (string)evc.Server.Employees.Single()["employeeIDFromProduct"]);
                Assert.Equal("2", (string)evc.Server.PayPeriods.Single()["employeeIDFromProduct"]);
                // Only employee 2's pay period remains in the decrypted cache.
                var cached = CacheUtility.GetCaches<EVCEmployeePayPeriod>(evc.EmployerId, "<internal-encryption-key>").Single();
                Assert.Equal("2", cached.Items.Single().EmployeeId);
            }
        }

        [Fact]
        public void SettingsValueEncryptsAndDecryptsBack_PlainValueDoesNotDecrypt()
        {
            var publisher = new EVCPublisherController();
            var encrypted = publisher.EncryptString("Data Source=payroll");

            Assert.NotEqual("Data Source=payroll", encrypted);
            Assert.Equal("Data Source=payroll", publisher.DecryptString(encrypted));
            // A plain value is not valid ciphertext, so decrypting it throws.
            Assert.ThrowsAny<Exception>(() => publisher.DecryptString("Data Source=payroll"));
        }

        [Fact]
        public void Sar_KnownEmployeeShowsTheSarForm_UnknownIsNotFound()
        {
            using (var evc = new EvcFixture())
            {
                Submission(evc, evc.Employee("1")).SendSubmission();
                var controller = evc.Join(new EVCEmployeeSARController());

                Assert.Equal(DialogResult.Yes, controller.ShowDialog(new EVCEmployeeSAR { EmployerId = evc.EmployerId, EmployeeId = "1", Surname = "Smith", DateOfBirth = new DateTime(1980, 1, 2) }));
                Assert.IsType<EVCEmployeeSARForm>(evc.Seen.Single());
                // A known employee shows the SAR form as the only window and sets no error.
                Assert.False(controller.HasError);

                // An unknown employee still returns Yes. The outcome shows only in the title of
                // the last window, Employee Not Found.
                Assert.Equal(DialogResult.Yes, controller.ShowDialog(new EVCEmployeeSAR { EmployerId = evc.EmployerId, EmployeeId = "9", Surname = "Nobody", DateOfBirth = new DateTime(1980, 1, 2) }));
                Assert.Equal("Employee Not Found", evc.Seen.Last().Text);
            }
        }
    }
}
