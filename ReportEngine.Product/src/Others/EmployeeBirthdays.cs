/*
 * Lists active employees for a birthday window, defined by a start date and a number of days that
 * follow it. PrepareReport first fills BirthdaysStartDate and DaysAfter, either from a prompt or
 * from fixed report-pack defaults. PopulateReportParameters then passes those values to the report
 * with the sort order. The query itself filters only on active status, so selection by birthday
 * date is left to the report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;
using System.Collections;
using ReportEngine.Common.Forms;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class EmployeeBirthdays : AbstractOther
    {
        public EmployeeBirthdays(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// BirthdaysStartDate has no initializer, so it stays at DateTime's default until
        /// PrepareReport sets it. DaysAfter starts at 365.
        /// </summary>
        DateTime BirthdaysStartDate;
        int DaysAfter = 365;


        public override string ReportDescription
        {
            get { return "Employee Birthdays"; }
        }

        public override int ReportId
        {
            get { return 706; }
        }

        /// <summary>
        /// Both datasets come from the payroll database. The employee query is EmployeeDetailsSQL,
        /// which this class does not declare.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "CompanyDataSet", CompanySQL),
                                                new SQLStatement(DBType.PayrollOTE, "BirthdayDataSet", EmployeeDetailsSQL, true),  //Main employee data
                };
            }
        }
        /// <summary>
        /// Only employees with ActiveStatus 1 are kept. " AND " is added only when the base filter
        /// is non-blank.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                //#PARAM musn't use exceptions,  same with sortorder
                var sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
                //add additional where clauses here between the ANDs, remember spaces between words
                sqlWhere.Append(" Employees.ActiveStatus = 1 ");
                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// The default returns an empty string, so any order not listed leaves the query without an
        /// ORDER BY clause.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.EmployeeCode_Departmental:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.EmployeeName:
                case SortOrder.EmployeeName_Departmental:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case SortOrder.CostCentreCode:
                case SortOrder.CostCentreCode_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.CostCentreName:
                case SortOrder.CostCentreName_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Because of &amp;&amp;, a cancelled prompt returns false and base.PrepareReport is never
        /// called.
        /// </summary>
        public override bool PrepareReport(string reportName)
        {

            return GetPromptedParametersFromForm() && base.PrepareReport(reportName);

        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // The start date uses DateTime.ToString() with no format, so the text follows the
            // current culture and includes a time part. The report must accept that form.
            var parmStartDate = new ReportParameter("StartDate", BirthdaysStartDate.ToString());
            var parmNumberOfDays = new ReportParameter("NumberOfDays", DaysAfter.ToString());
            var parmOrder = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[]
				{
					parmStartDate,
					parmNumberOfDays,
                    parmOrder
				});
        }

        /// <summary>
        /// Returns false only on Cancel; any other dialog result still returns true. The start-date
        /// default is built from Options.TaxYear, month 4, day 1, formatted dd/MM/yyyy.
        /// </summary>
        private bool GetPromptedParametersFromForm()
        {
            if (!Options.IsReportPackPrint)
            {
                var parms = new DynamicParameters();
                var parmName = "Start Date";
                var parmDescription = "All employees who have a birthday after this date and within the number of days set on the next tab card will be printed. (If you untick the Pick from defaults box and click on the down arrow you can pick a date from the calendar)";
                var startdatedefault = new DateTime(Options.TaxYear, 4, 1).ToString("dd/MM/yyyy");
                var list = new ArrayList();
                list.Add(startdatedefault);
                var parm = new DynamicParameter(parmName,
                    parmDescription,
                    "DateTime",
                    "", startdatedefault, DateTime.MinValue.Date, DateTime.MaxValue.Date,
                    true, true,
                    list, true, true);
                parms.Add(parm);

                parmName = "Number of days";
                parmDescription =
                    "Enter the number of days to follow on from the start date. Everyone who is due to have a birthday in this period will be printed. You can either pick from the drop down list or enter your own value.";

                int daysDefault = 365;
                list = new ArrayList();
                list.Add("365");
                list.Add("31");
                list.Add("30");
                list.Add("28");

                // The number of days is limited to 0 through 99999 and defaults to 365. The list
                // entries are suggestions the user can replace.
                parm = new DynamicParameter(parmName,
                    parmDescription,
                    "Number",
                    "", daysDefault, 0, 99999,
                    true, false,
                    list, true, true);
                parms.Add(parm);
                using (var parameterPrompt = new ParameterPromptForm(parms))
                {
                    DialogResult result = parameterPrompt.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Values are read back by position, so parms[0] must stay the start date
                        // and parms[1] the day count. Changing the order of the Add calls would
                        // swap them.
                        parm = (DynamicParameter)parms[0];
                        this.BirthdaysStartDate = Convert.ToDateTime(parm.Value.ToString());

                        parm = (DynamicParameter)parms[1];
                        // When the text does not parse, TryParse sets DaysAfter to 0 instead of
                        // keeping 365.
                        Int32.TryParse(parm.Value.ToString(), out DaysAfter);

                        base.EarnieReportParameters = parms;  //send back so we don't have to get them when populating the parameters on the report
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Report-pack printing skips the prompt and uses the same defaults as the prompt:
                // month 4, day 1 of TaxYear, and 365 days.
                BirthdaysStartDate = new DateTime(Options.TaxYear, 4, 1);
                DaysAfter = 365;
            }
            return true;
        }
    }
}
