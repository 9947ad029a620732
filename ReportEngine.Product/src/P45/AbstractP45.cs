/*
 * Base for P45 reports on employees with a finish date. It reads date range, single-employee,
 * printed-flag and part-pay options from the dynamic parameters and turns them into WHERE
 * fragments. PerformPreProcessing uses those fragments to build REPO employee, department and P45
 * tables. P45DataSet then reads the REPO table built in that step, so preprocessing must succeed
 * before the data sets are queried. After a successful on-screen ProduceReport, leaver records are
 * updated through DatabaseAdmin. The subclasses change only the description, report id, page name
 * and parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.P45
{
    public abstract class AbstractP45 : AbstractReport
    {
        /// <summary>
        /// Dates are kept as text, and DateTime.MinValue.ToString() marks a date that was not
        /// supplied; LeaverWhere compares against that exact text.
        /// </summary>
        private string StartDate;
        protected string EndDate;
        /// <summary>
        /// Matched against Employees.EmployeeNo in LeaverWhere; any non-zero value switches the
        /// report to a single employee.
        /// </summary>
        private int EmployeeCode;
        private bool SingleEmployeeReport;
        /// <summary>
        /// When true, the leaver and diary selections keep only rows not yet printed or still to
        /// action, and the flag is passed on to UpdateLeavers.
        /// </summary>
        private bool P45Printed;
        private string PartPayMethod;
        private bool UpdateAutoLeavers;

        public AbstractP45(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
            StartDate = DateTime.MinValue.ToString();
            EndDate = DateTime.MinValue.ToString();
            PartPayMethod = "";

            if (Options.DynamicParameters != null)
            {
                StartDate = Options.DynamicParameters.GetParamValueString("StartDate", DateTime.MinValue.ToString());
                EndDate = Options.DynamicParameters.GetParamValueString("EndDate", DateTime.MinValue.ToString());
                P45Printed = Options.DynamicParameters.GetParamValueBool("P45Printed", false);
                EmployeeCode = Options.DynamicParameters.GetParamValueInteger("EmployeeCode", 0);
                PartPayMethod = Options.DynamicParameters.GetParamValueString("PartPayMethod", "");
                UpdateAutoLeavers = Options.DynamicParameters.GetParamValueBool("UpdateAutoLeavers", false);
            }

            // A single-employee run takes priority over the date range and the selection filters
            // in LeaverWhere.
            if (EmployeeCode != 0)
            {
                SingleEmployeeReport = true;
            }
        }

        public override ReportType Type
        {
            get { return ReportType.Payslip; }
        }

        /// <summary>
        /// CompanyDataSet reads the company record from the RDB, while P45DataSet reads the REPO
        /// p45 table that PerformPreProcessing fills, so its rows are whatever LeaverWhere
        /// selected.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.RDB, "CompanyDataSet", MainSql),
                               new SQLStatement(DBType.REPO, "P45DataSet", P45SQL, true)
                           };
            }
        }

        /// <summary>
        /// Adds only the email filter; any setting other than Yes or No returns an empty string,
        /// which applies no email restriction.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                var sb = new StringBuilder();

                //    IncludeEmailEmployees Yes = 1, No = 2
                if (IncludeEmailEmployees() == EmailFilterOption.No.ToString())
                {
                    sb.Append(" (Employees.EMailAddress = '' OR ISNULL(Employees.EMailAddress)) ");
                }
                else if (IncludeEmailEmployees() == EmailFilterOption.Yes.ToString())
                {
                    sb.Append(" (Employees.EMailAddress <> '' AND not ISNULL(Employees.EMailAddress)) ");
                }
                return sb.ToString();
            }
        }

        public override string GetSortOrder()
        {
            return " Order By Employees.EmployeeCode";
        }

        public override string ReportDescription
        {
            get { return ReportDescriptionOverride; }
        }

        public string MainSql
        {
            get
            {
                return " SELECT NAME,address1,address2,address3,address4,address5,taxemployerref,  taxdistrictno, companyno, currenttaxyear  FROM company ";
            }
        }

        /// <summary>
        /// Virtual so a page can change the columns; the left outer join keeps p45 rows with no
        /// matching employee, leaving the employee columns null.
        /// </summary>
        public virtual string P45SQL
        {
            get
            {
                return " SELECT p45.finishdate,p45.currenttaxcode,p45.week1,p45.studentloanengaged,  p45.PGLEngaged as PGLEngaged, p45.PGLStartDate as PGLStartDate, p45.PGLEndDate as PGLEndDate,  p45.address1,p45.address2,p45.address3,p45.address4,p45.address5,  p45.initialgrosstaxableytd,p45.employeecode,p45.paidupto,p45.newemployee,  p45.initialtaxpaidytd,p45.nonpaymentsprevemptaxpaid,  p45.nonpaymentsprevempgross,p45.departmentname,  p45.paymentsgrosstaxableytd,p45.paymentstaxpaidytd,p45.companyname,p45.companyaddress1,  p45.companyaddress2,p45.companyaddress3,p45.companyaddress4,p45.companyaddress5,  p45.currentpayfrequency,employees.surname,employees.forename1,employees.forename2,employees.nino,  employees.title,employees.dob,employees.male, Employees.EMailAddress,  employees.studentloanstartdate,employees.studentloanenddate, employees.employmentstatus, employees.employeeNo  FROM (p45  LEFT OUTER JOIN employees  ON p45.employeeno = employees.employeeno) ";
            }
        }

        /// <summary>
        /// Doubles every occurrence of the given quote character, so the value stays one literal
        /// inside that quote, e.g. a"b with quote " becomes a""b; null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value, string quote)
        {
            return value == null ? null : value.Replace(quote, quote + quote);
        }

        /// <summary>
        /// Picks the leaver filter in priority order: first a single employee, then a supplied
        /// start and end date, then the standard period, employee, access-level and additional
        /// selections when no bespoke clause exists, and otherwise the bespoke clause as given.
        /// </summary>
        private string LeaverWhere
        {
            get
            {
                var sb = new StringBuilder();

                if (SingleEmployeeReport)
                {
                    // The AND is appended only if the access-level text left the builder
                    // non-empty, so the clause never starts with AND.
                    sb.Append(GetAccessLevelSQL(sb));
                    if (sb.Length > 0)
                    {
                        sb.Append(" AND ");
                    }
                    sb.Append(" (Employees.EmployeeNo = " + EmployeeCode + ") ");
                    // Keeps the single employee only when the first four characters of PaidUpTo
                    // equal the report's tax year.
                    sb.Append(" AND Left(Employees.PaidUpTo, 4) = " + Options.TaxYear);                    
                    return sb.ToString();
                }

                // Both dates must differ from the not-supplied marker; if only one is supplied,
                // control falls through to the later branches.
                if ((StartDate != DateTime.MinValue.ToString()) && (EndDate != DateTime.MinValue.ToString()))
                {
                    sb.Append(GetAccessLevelSQL(sb));
                    sb.Append(GetAdditionalSelectionSQL(sb));

                    if (sb.Length > 0)
                    {
                        sb.Append(" AND ");
                    }
                    // Each date is escaped for double quotes and compared with FinishDate,
                    // inclusive at both ends.
                    sb.Append("Employees.FinishDate >= Format(\"" + EscapeSqlText(StartDate, "\"") + "\", \"dd/mm/yyyy\") AND Employees.FinishDate <= Format(\"" + EscapeSqlText(EndDate, "\"") + "\", \"dd/mm/yyyy\")");
                
                    if (P45Printed)
                    {
                        sb.Append(" AND Employees.P45Printed = No ");
                    }
                    sb.Append(GetAdditionalSelectionSQL(sb));
                    return sb.ToString();
                }

                if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    sb.Append(GetPeriodDateRangeSQL(sb));
                    sb.Append(GetEmployeeSelectionSQL(sb));
                    sb.Append(GetAccessLevelSQL(sb));
                    sb.Append(GetAdditionalSelectionSQL(sb));

                    return sb.ToString();
                }

                return Options.BespokeWhereClause;
            }
        }

        private string PartPayWhereClause
        {
            get
            {
                // Runs only for a part-pay method other than empty or "B". It selects category 2
                // diary entries in a non-zero period whose entry date lies between StartDate and
                // EndDate.
                if ((PartPayMethod != "") && (PartPayMethod != "B"))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Clear();

                    sb.Append(" CompanyDiary.Category = 2 AND CompanyDiary.Period <> 0");
                    // Dates are trimmed and escaped for single quotes here, unlike LeaverWhere,
                    // which wraps them in double quotes.
                    sb.Append(" AND CompanyDiary.EntryDate >= Format('" + EscapeSqlText(StartDate.Trim(), "'") + "', 'dd/mm/yyyy') AND CompanyDiary.EntryDate <= Format('" + EscapeSqlText(EndDate.Trim(), "'") + "', 'dd/mm/yyyy')");

                    // Ties each diary entry to the employee whose PaidUpTo equals its period.
                    sb.Append(" AND CompanyDiary.Period = Employees.PaidUpTo");

                    if (P45Printed)
                    {
                        // With P45Printed set, only diary entries still marked yet to action
                        // qualify.
                        sb.Append(" AND CompanyDiary.YetToAction = True ");
                    }
                    return sb.ToString();
                }
                return "";
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // If no end date was supplied, the DateTime.MinValue marker text is passed as ToDate.
            var p2 = new ReportParameter("ToDate", EndDate);
            report.SetParameters(new[] { p2 });
        }

        /// <summary>
        /// Builds the REPO tables in order: employees, a second employees step, departments, then
        /// the P45 table filtered by LeaverWhere and PartPayWhereClause, with progress reported at
        /// 63, 68 and 75 percent. If base preprocessing fails, nothing is built, progress is set to
        /// 75 and false is returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var dba = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    //  Create the pre requisite data...
                    dba.CreateREPOEmployees();
                    dba.CreateREPOEmployees2();
                    ReportPercentageCompleted(63);
                    dba.CreateREPOCompanyDepartments();
                    ReportPercentageCompleted(68);

                    string sWhere;

                    sWhere = LeaverWhere;

                    dba.CreateREPOP45Table(sWhere, PartPayWhereClause);
              
                    ReportPercentageCompleted(75);

                    return true;

                }
                catch (Exception ex)
                {
                    // Any failure while building shows a stop dialog with the exception message
                    // and returns false rather than throwing, so the caller must check the result.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            ReportPercentageCompleted(75);

            return false;
        }

        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }
        /// <summary>
        /// Leaver records are updated only when base production succeeded and the output went to
        /// the screen; other destinations leave them unchanged.
        /// </summary>
        public override bool ProduceReport()
        {
            {
                var value = base.ProduceReport();
                if (value == true)
                {
                    if (base.Options.OutputDestination == Output_Destination.Screen)
                    {
                        ReportEngine.Common.Database.DatabaseAdmin dba = new DatabaseAdmin(this.Options);
                        dba.UpdateLeavers(this.P45Printed, this.StartDate, this.EndDate, this.UpdateAutoLeavers);
                    }

                }
                return value;
            }

        }
    }

    /// <summary>
    /// Online P45 page; library 744 changes its description and enables publishing on the first
    /// page.
    /// </summary>
    public class P45OnlinePage1 : AbstractP45
    {
        public P45OnlinePage1(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) 
        {
        }

        public override string ReportDescription
        {
            get 
            {
                if (Options.LibraryId == 744)
                    return "P45 (OpenPayslips)";
                return "P45 (Online) Report"; 
            }
        }

        public override int ReportId
        {
            get { return 742; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            bool isPublish;
            // IsPublish is True only on the first page under library 744; a later page under
            // library 744 gives False.
            if (Options.FirstPage && Options.LibraryId == 744)
                isPublish = true;
            else
                isPublish = false;
            
            var p2 = new ReportParameter("IsPublish", isPublish.ToString());
            var p4 = new ReportParameter("ToDate", EndDate); 
            var p5 = new ReportParameter("EmployeeToPublish", EmployeeToPublish.ToString());
            report.SetParameters(new[] { p2, p4, p5 });

        }

    }

    /// <summary>
    /// Pre-printed portrait page with report id 743 and an empty page name.
    /// </summary>
    public class P45Page1P : AbstractP45
    {
        public P45Page1P(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) 
        {
        }

        public override string ReportDescription
        {
            get { return "P45 Pre-Printed (Portrait)"; }
        }

        public override string OverridePageName
        {
            get { return ""; }
        }

        public override int ReportId
        {
            get { return 743; }
        }
    }

    /// <summary>
    /// Same description, page name and id as P45Page1P.
    /// </summary>
    public class P45Page2P : AbstractP45
    {
        public P45Page2P(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) 
        {
        }

        public override string ReportDescription
        {
            get { return "P45 Pre-Printed (Portrait)"; }
        }

        public override string OverridePageName
        {
            get { return ""; }
        }

        public override int ReportId
        {
            get { return 743; }
        }
    }

    /// <summary>
    /// Same values again as P45Page1P.
    /// </summary>
    public class P45Page3P : AbstractP45
    {
        public P45Page3P(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId) 
        {
        }

        public override string ReportDescription
        {
            get { return "P45 Pre-Printed (Portrait)"; }
        }

        public override string OverridePageName
        {
            get { return ""; }
        }

        public override int ReportId
        {
            get { return 743; }
        }
    }
}
