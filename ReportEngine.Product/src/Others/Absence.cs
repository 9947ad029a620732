/*
 * Lists absence diary entries for employees over a date range, optionally narrowed to one absence
 * category. PrepareReport first obtains a start date, end date and category. Interactively these
 * come from a parameter prompt; for a report pack they come from the bureau work period. These
 * fields then drive both the where-clause and the report parameters, so the prompt must finish
 * before SqlWhere or PopulateReportParameters is read. Statutory leave categories are matched by a
 * numeric prefix in the diary notes rather than by description alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using System.Collections;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class Absence : AbstractOther
    {
        public Absence(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// These are the values used when no prompt result replaces them. The report-pack path
        /// overwrites both dates but leaves the category at "ALL".
        /// </summary>
        DateTime EnteredStartDate = new DateTime(2010, 04, 06);
        DateTime EnteredEndDate = new DateTime(2010, 04, 05);
        string EnteredAbsenceCategory = "ALL";

        public override string ReportDescription
        {
            get { return "Employee Absence Listing"; }
        }

        public override int ReportId
        {
            get { return 501; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "HeaderDataSet", CompanySQL),   //Company
                                                new SQLStatement(DBType.PayrollOTE, "AbsenceDataSet", AbsenceSQL, true)
                };
            }

        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so when the prompt is cancelled base.PrepareReport is
        /// never called and false is returned.
        /// </summary>
        public override bool PrepareReport(string reportName)
        {
            return (GetPromptedParametersFromForm() && base.PrepareReport(reportName));
        }

        /// <summary>
        /// Returns false only when the prompt is cancelled. A dialog result that is neither OK nor
        /// Cancel falls through to true, and the fields keep their earlier values.
        /// </summary>
        private bool GetPromptedParametersFromForm()
        {

            if (!Options.IsReportPackPrint)
            {
                var parms = new DynamicParameters();
                var list = new ArrayList();
                // The date defaults are strings in day/month/year order built from
                // Options.TaxYear. The end-date list uses TaxYear + 1 for its second entry, so the
                // pair spans the tax year.
                list.Add("01/01/" + Options.TaxYear.ToString());
                list.Add("06/04/" + Options.TaxYear.ToString());

                DynamicParameter parm = new DynamicParameter("Start Date",
                    "Enter the first date for this report. If the date you want is not listed either type it from the keyboard or untick the 'Pick from defaults' box and click on the down arrow.",
                    "DateTime",
                    "", "01/01/" + Options.TaxYear.ToString(), "", "",
                    true, true,
                    list);
                parms.Add(parm);

                list = new ArrayList();
                list.Add("31/12/" + Options.TaxYear.ToString());
                list.Add("05/04/" + (Options.TaxYear + 1).ToString());

                parm = new DynamicParameter("End Date",
                    "Enter the last date for this report. If the date you want is not listed either type it from the keyboard or untick the 'Pick from defaults' box and click on the down arrow.",
                    "DateTime",
                    "", "31/12/" + Options.TaxYear.ToString(), "", "",
                    true, true,
                    list);
                parms.Add(parm);

                // These are suggestions only: the prompt text lets the user type a category not on
                // the list. SqlWhere matches that text as a prefix of the entry-type description.
                list = new ArrayList();
                list.Add("ALL");
                list.Add("Automatic Action");
                list.Add("Holiday");
                list.Add("Login Reminder");
                list.Add("Maternity Leave");
                list.Add("Adoption Leave");
                list.Add("Paternity Leave");
                list.Add("Shared Parental Leave");
                list.Add("Parental Bereavement Leave");
                list.Add("Neonatal Care Leave");
                list.Add("Payroll Reminder");
                list.Add("Sick - Full Day");
                list.Add("Sick - Part Day");
                list.Add("Withhold SSP");

                parm = new DynamicParameter("Category",
                    "Choose the category you wish to report on. If the one you want is not listed simply enter its name (the first few letters will do) in the box yourself.",
                    "String",
                    "", "ALL", "", "",
                    true, true,
                    list);
                parms.Add(parm);


                using (var parameterPrompt = new ParameterPromptForm(parms))
                {
                    DialogResult result = parameterPrompt.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Parameters are read back by name here, so the order in which they were
                        // added does not matter.
                        parm = parms.GetParameterByName("Start Date");
                        this.EnteredStartDate = Convert.ToDateTime(parm.Value.ToString());

                        parm = parms.GetParameterByName("End Date");
                        this.EnteredEndDate = Convert.ToDateTime(parm.Value.ToString());

                        parm = parms.GetParameterByName("Category");
                        this.EnteredAbsenceCategory = parm.Value.ToString();

                        // The same DynamicParameters object is kept on the base.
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
                 // In report-pack mode there is no prompt: the bureau work-period dates are used
                 // and the category stays "ALL".
                 this.EnteredStartDate = Options.WorkPeriodStartDateForBureau;
                 this.EnteredEndDate = Options.WorkPeriodEndDateForBureau;
                return true;
            }

            return true;
        }

        /// <summary>
        /// Every entry type is kept by the RIGHT OUTER JOIN even when it has no diary rows.
        /// Employee, sickness period, department and cost centre are then attached with left joins.
        /// The # date literals in SqlWhere and functions such as UCase and Left assume an
        /// Access/Jet-style SQL dialect. The property is virtual, so a subclass can replace the
        /// query.
        /// </summary>
        public virtual string AbsenceSQL
        {
            get
            {
                return "SELECT CompanyDiaryEntryTypes.Description, " +
                "Employees.EmployeeCode, Employees.Forename1, " +
                "Employees.Surname, CompanyDiary.EntryDate, " +
                "CompanyDiary.Duration, " +
                "Employees.EmployeeNo, CompanyDepartments.DepartmentName, " +
                "CompanyDiary.NotesValue, CompanyDiaryEntryTypes.ID, " +
                "CompanyDiary.Category, CostCentres.CostCentreName, " +
                "EmployeeSicknessPeriods.SSPWithheld, Employees.HolidayPeriod, " +
                "Employees.AccessLevel, CompanyDepartments.DepartmentID, " +
                "CompanyDiary.Notes, CompanyDiary.EntryType, " +
                " CompanyDiary.HolidayEnhancedValue " +
                "FROM ((((CompanyDiary RIGHT OUTER JOIN CompanyDiaryEntryTypes ON CompanyDiary.EntryType = CompanyDiaryEntryTypes.ID) " +
                "LEFT OUTER JOIN Employees ON CompanyDiary.EmployeeNo = Employees.EmployeeNo) " +
                "LEFT OUTER JOIN EmployeeSicknessPeriods ON CompanyDiary.SicknessPeriodID = EmployeeSicknessPeriods.ID) " +
                "LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT JOIN CostCentres ON CompanyDepartments.DepartmentID = CostCentres.MyKey ";
            }
        }

        /// <summary>
        /// Dates are formatted explicitly as dd/MM/yyyy rather than in the current culture.
        /// Category and AbsenceType both receive the same category text. The catch rethrows
        /// unchanged, so any exception from SetParameters reaches the caller exactly as if it were
        /// not caught.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                var parmStartDate = new ReportParameter("StartDate", EnteredStartDate.ToString("dd/MM/yyyy"));
                var parmEndDate = new ReportParameter("EndDate", EnteredEndDate.ToString("dd/MM/yyyy"));
                var parmCategory = new ReportParameter("Category", (EnteredAbsenceCategory));
                var parmOrder = new ReportParameter("Order", Options.Order.ToString());
                var parmDetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                var parmAbsenceType = new ReportParameter("AbsenceType", EnteredAbsenceCategory.ToString());
                report.SetParameters(new ReportParameter[]
				{
					parmStartDate,
					parmEndDate,
                    parmCategory,
                    parmOrder,
                    parmDetailLevel,
                    parmAbsenceType
				});
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other reports, this does not start from base.SqlWhere. It builds its own
        /// clause from employee selection, access level and, for two product values, additional
        /// selection SQL. Each helper is given the builder so far.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                //#PARAM musn't use exceptions,  same with sortorder
                var sqlWhere = new StringBuilder();
                //BC00001392 Absence reports should come from payrolls pointed to by the current control accounts login
                sqlWhere.Append(GetEmployeeSelectionSQL(sqlWhere));
                sqlWhere.Append(GetAccessLevelSQL(sqlWhere));  //this uses either the payroll YTD or Absence access level

                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.GaugeTimecostExpert ||
                    Options.PayrollProduct == ReportEngine.Common.Enums.Product.DOMTimecostExpert)
                {
                    //BC00001392 as above
                    sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));
                }
                // " AND " is added only when a helper has already written something, which
                // prevents a leading AND.
                sqlWhere.Append(sqlWhere.Length > 0 ? " AND " : "");
                // The overlap test takes an entry's last day as EntryDate + Duration - 1. An entry
                // on day 10 lasting 3 days covers days 10 to 12, so it is kept when the range
                // starts on day 12 and dropped when it starts on day 13.
                sqlWhere.Append(" CompanyDiary.Category >= 0 " +
                                "AND ((EntryDate + CompanyDiary.Duration - 1) >=  #" + EnteredStartDate.ToString("yyyy-MM-dd") + "#  ");

                sqlWhere.Append(" AND EntryDate <=  #" + EnteredEndDate.ToString("yyyy-MM-dd") + "# ) ");
                // Only employees with an access level from 0 to 9 inclusive are included.
                sqlWhere.Append(" AND (Employees.AccessLevel >= 0) AND (Employees.AccessLevel <= 9)");

                //add additional where clauses here between the ANDs, remember spaces between words
                if (EnteredAbsenceCategory.ToUpper() != "ALL")
                {
                    // The category becomes a LIKE pattern on the upper-cased description, with a
                    // leading %, so it can match anywhere.
                    sqlWhere.Append(" AND (UCase(CompanyDiaryEntryTypes.Description) Like '%");

                    int i = CheckStatPaymentType();

                    // For a statutory leave category the pattern is fixed to Maternity Leave, and
                    // the notes' first character must equal the code. For example, "Adoption
                    // Leave" gives i = 2 and the condition Left(CompanyDiary.Notes,1) = '2'.
                    if (i != 0)
                    {
                        sqlWhere.Append("Maternity Leave%'");
                        sqlWhere.Append(" AND Left(CompanyDiary.Notes,1) = '" + i.ToString() + "')");
                    }
                    else
                        sqlWhere.Append(EnteredAbsenceCategory.ToUpper().Replace("'", "''") + "%' )");
                }
                else
                {
                    // With "ALL" selected, zero-length entries are excluded; a named category
                    // keeps them.
                    sqlWhere.Append(" AND CompanyDiary.Duration > 0");
                }

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// The order of the checks matters: the first matching substring wins. There is no mapping
        /// for 5. "Neonatal Care" matches the "Neonatal Care Leave" list entry, so that choice
        /// returns 7.
        /// </summary>
        private int CheckStatPaymentType()
        {
            // String.Contains is case-sensitive here. A typed "maternity" therefore returns 0 and
            // is handled as an ordinary description match.
            if (EnteredAbsenceCategory.Contains("Maternity"))
                return 1;


            if (EnteredAbsenceCategory.Contains("Adoption"))
                return 2;


            if (EnteredAbsenceCategory.Contains("Paternity"))
                return 3;


            if (EnteredAbsenceCategory.Contains("Shared"))
                return 4;


            if (EnteredAbsenceCategory.Contains("Parental Bereavement"))
                return 6;


            if (EnteredAbsenceCategory.Contains("Neonatal Care"))
                return 7;


            return 0;
        }

    }
}
