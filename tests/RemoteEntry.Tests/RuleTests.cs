/*
 * Exercises the payroll module's rules on its models and on the fixture's local server: JSON round
 * trips and change tracking on Employee, integer enum encoding, paged reads, passphrase
 * encryption, merging of employee lists, and the HR field and config filters. Only the paging test
 * reaches the server, through a controller built by the shared ServerFixture, whose page size
 * shapes the test data. The other tests build their inputs in memory and call static helpers or
 * model methods directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemoteEntryPayrollModule;
using RemoteEntryWebModels;
using Xunit;

namespace RemoteEntry.Tests
{
    /// <summary>
    /// Joins the "server" collection, so every test here gets the same ServerFixture instance and
    /// none runs in parallel with the collection's other tests.
    /// </summary>
    [Collection("server")]
    public class RuleTests
    {
        private readonly ServerFixture _f;

        public RuleTests(ServerFixture f)
        {
            _f = f;
        }

        [Fact]
        public void Models_JsonRoundTripAndChangeTracking()
        {
            // The Code " E5 " comes back as "E5", so the round trip trims it, and a freshly
            // deserialized employee reports no changes.
            var employee = JsonConvert.DeserializeObject<Employee>(JsonConvert.SerializeObject(new Employee { EID = 5, Code = " E5 ", Surname = "Ames", AnnualSalary = 21000m }));
            Assert.Equal("E5", employee.Code);
            Assert.Equal(21000m, employee.AnnualSalary);
            Assert.False(employee.IsChanged);

            employee.StartTrackingChanges();
            // Assigning the value a property already holds is not counted as a change.
            employee.Surname = "Ames";
            Assert.False(employee.IsChanged);
            employee.Surname = "Bell";
            employee.AnnualSalary = 22000m;
            // Surname changes twice but is listed once, in the order of its first change, ahead of
            // AnnualSalary.
            employee.Surname = "Cole";

            Assert.True(employee.IsChanged);
            Assert.Equal(new[] { "Surname", "AnnualSalary" }, employee.PropertiesThatHaveChanged);
        }

        [Fact]
        public void Enums_GoOnTheWireAsInts()
        {
            var json = JObject.Parse(JsonConvert.SerializeObject(new PayrollPeriod { PayFrequency = PayFrequency.FourWeekly, Status = PayrollStatus.Submitted }));

            // FourWeekly goes on the wire as 3, while its description below is "4", so the numeric
            // value and the description text are separate and must not be swapped.
            Assert.Equal(3, (int)json["PayFrequency"]);
            Assert.Equal(2, (int)json["Status"]);
            // Deserializing the integer 2 yields PayrollStatus.Locked, which is what this test
            // expects.
            Assert.Equal(PayrollStatus.Locked, JsonConvert.DeserializeObject<PayrollPeriod>("{\"Status\":2}").Status);
            Assert.Equal("4", PayFrequency.FourWeekly.DescriptionAttr());
            Assert.Equal("Remote", Roles.Employee.DescriptionAttr());
        }

        [Fact]
        public void Paging_ReadsUntilAShortPage()
        {
            var c = _f.Controller();
            var pid = c.PayrollAPI.CreatePayrollAsync("RALVERO", "LK-1", 1, "Paging Ltd", "1/A", false, false).Result;
            // With the fixture's page size of 2, four departments fill two whole pages, so the
            // reader must fetch an empty third page before it stops. Five departments end on a
            // one-item page. Both counts must yield every ProductID from 1 to count, in order.
            foreach (var count in new[] { 4, 5 })
            {
                var departments = _f.Server.Collection("payrolls/" + pid + "/departments");
                // The collection is cleared on each pass so the second count does not see the
                // departments from the first.
                departments.Clear();
                for (int i = 1; i <= count; i++)
                    departments.Add(new JObject { ["PDID"] = i, ["ProductID"] = i, ["Name"] = "D" + i });

                Assert.Equal(Enumerable.Range(1, count), c.PayrollAPI.GetDepartmentsAsync(pid).Result.Select(d => d.ProductID));
            }
        }

        [Fact]
        public void EncryptDecrypt_RoundTripsAndRejectsAWrongPassphrase()
        {
            var cipher = Utils.Encrypt("{\"Name\":\"Acme\"}", "right");

            // Two encryptions of the same text under the same passphrase differ, so each call adds
            // randomness and cipher texts can't be compared for equality.
            Assert.NotEqual(cipher, Utils.Encrypt("{\"Name\":\"Acme\"}", "right"));
            Assert.Equal("{\"Name\":\"Acme\"}", Utils.Decrypt(cipher, "right"));
            // ThrowsAny accepts any CryptographicException subtype for the wrong passphrase.
            Assert.ThrowsAny<CryptographicException>(() => Utils.Decrypt(cipher, "wrong"));
        }

        [Fact]
        public void ConflictManagement_KeepsOnlyChangedEmployeesWithTheirChanges()
        {
            var original = new List<Employee> { new Employee { EID = 1, Surname = "Ames" }, new Employee { EID = 2, Surname = "Bell" } };
            var updated = new List<Employee> { new Employee { EID = 1, Surname = "Ames" }, new Employee { EID = 2, Surname = "Bellamy" } };

            var result = ConflictManagement.ResolveEmployeeConflicts(original, updated);

            // Employee 1 is identical in both lists and is dropped; only employee 2, whose surname
            // differs, comes back.
            Assert.Equal(2, result.Single().EID);
            Assert.Equal("Bellamy", result.Single().Surname);
            // The change note is added to the updated employee's PropertiesThatHaveChanged as
            // "Surname S:Bellamy, D:Bell", with the updated value after S: and the original after
            // D:.
            Assert.Contains(updated[1].PropertiesThatHaveChanged, p => p.StartsWith("Surname S:Bellamy, D:Bell"));
        }

        [Fact]
        public void ConflictManagement_FieldsAnUpdateLeavesUnset_KeepTheirValues()
        {
            var original = new List<Employee> { new Employee { EID = 1, Forename = "Ann", Surname = "Ames" } };
            var updated = new List<Employee> { new Employee { EID = 1, Surname = "Bell" } };

            // Forename is null in the update, so the original "Ann" survives while Surname takes
            // the updated "Bell".
            var result = ConflictManagement.ResolveEmployeeConflicts(original, updated).Single();

            Assert.Equal("Ann Bell", result.Forename + " " + result.Surname);
        }

        [Fact]
        public void HRFieldStripper_ClearsUnsyncedFieldsOfExistingEmployeesOnly()
        {
            var configs = new HRFieldConfigs();
            // TaxCode's first flag is false and StudentLoan's is true, and only the TaxCode field
            // is cleared below.
            configs.Configs.Add(new HRFieldConfig(FieldSelectionConfigType.TaxCode, false, true));
            configs.Configs.Add(new HRFieldConfig(FieldSelectionConfigType.StudentLoan, true, true));
            var existing = new Employee { EmploymentDetails = new EmployeeEmploymentDetails { TaxCode = "1257L", StudentLoanPlanType = 2, IsNewEmployee = false } };
            var starter = new Employee { EmploymentDetails = new EmployeeEmploymentDetails { TaxCode = "1257L", IsNewEmployee = true } };

            var stripper = new HRFieldStripper(configs);
            stripper.RemoveFieldsIfNeeded(existing);
            // The starter has IsNewEmployee true, so its TaxCode survives even though TaxCode is
            // set up to be cleared.
            stripper.RemoveFieldsIfNeeded(starter);

            Assert.Null(existing.EmploymentDetails.TaxCode);
            Assert.Equal(2, existing.EmploymentDetails.StudentLoanPlanType);
            Assert.Equal("1257L", starter.EmploymentDetails.TaxCode);
        }

        [Fact]
        public void HRConfig_WithoutEmployeeDetails_ClearsStartDateOnlyFromHRToPayroll()
        {
            var config = new HRConfig();
            // Json.NET accepts the unquoted keys and single-quoted strings, and the same JObject
            // seeds both the Payroll and the HRPayroll so they start from equal data.
            var json = JObject.Parse(@"{ Periods: [ { Employees: [ { EID: 1, ProductEID: 101, EmploymentDetails: { StartDate: '2020-05-01' } } ] } ] }");
            var payroll = json.ToObject<Payroll>();
            var hr = json.ToObject<HRPayroll>();

            // config is passed by ref and may be replaced here, and the HR call below uses
            // whatever this call leaves in it.
            payroll.ProcessHRConfig(ref config, RemoteEntryWebModels.HRConfiguration.HRConfigDirection.PayrollToHR);
            hr.ProcessHRConfig(config, RemoteEntryWebModels.HRConfiguration.HRConfigDirection.HRToPayroll);

            Assert.Equal(new DateTime(2020, 5, 1), payroll.Periods[0].Employees[0].EmploymentDetails.StartDate);
            // With an empty HRConfig, the start date is cleared only in the HR-to-payroll
            // direction, and the payroll copy keeps it.
            Assert.Null(hr.Periods[0].Employees[0].EmploymentDetails.StartDate);
        }
    }
}
