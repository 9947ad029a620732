/*
 * Builds the pension communications list (report 815): one row per communication joined to its
 * employee, filtered by letter category and creation date range, and sorted by employee then
 * period. The constructor fixes the letter category once from the dynamic parameters. SqlWhere
 * then takes either the access-level, employee and additional selections or a bespoke clause, and
 * adds the sent flag and the date bounds, with AndString joining each part. The same category and
 * dates feed the report parameters and the publish file name, where a date equal to 1899-12-30
 * counts as not set. Preprocessing does nothing and reports success.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ReportEngine.Product.ReportClasses.Others
{
    /// <summary>
    /// report pen1
    /// </summary>
    public class EmployeePensionCommunications : AbstractOther
    {
        /// <summary>
        /// Selects which letters are listed; only Sent and NotSent add a filter in SqlWhere, and
        /// any other value lists letters whatever their sent flag.
        /// </summary>
        private LetterCategory letterCategory = LetterCategory.All;
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePensionCommunications"/> class.
        /// </summary>
        /// <param name="preRequisites">The pre requisites.</param>
        /// <param name="options">The options.</param>
        /// <param name="operatorId">The operator id.</param>
        public EmployeePensionCommunications(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                // The integer stored under AELetterCategory, with 0 passed as the default, is cast
                // straight to the enum; an integer matching no member is kept as is and, not being
                // Sent or NotSent, adds no filter.
                letterCategory = (LetterCategory)options.DynamicParameters.GetParamValueInteger("AELetterCategory", 0);
            }
            else
            {
                letterCategory = LetterCategory.All;
            }
        }

        #region Properties

        /// <summary>
        /// Gets the report desc.
        /// </summary>
        /// <value>The report desc.</value>
        public override string ReportDescription
        {
            get
            {
                return "Pension Communications List";
            }
        }

        /// <summary>
        /// Gets the report id.
        /// </summary>
        /// <value>The report id.</value>
        public override int ReportId
        {
            get
            {
                return 815;
            }
        }
        
        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Both datasets are read from the Admin database, the company header and the
                // communication rows, and a new list is built on each get.
                return new List<SQLStatement>()
                {
                    new SQLStatement(DBType.Admin, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.Admin, "PenCommsDataSet", PenCommsSQL,true)
                };
            }
        }

        /// <summary>
        /// Gets the company SQL.
        /// </summary>
        /// <value>The company SQL.</value>
        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, EnhancedHolidayEnabled, CompanyNo FROM Company";
            }
        }

        #region Where String SQL

        /// <summary>
        /// Gets the lets pack list SQL.
        /// </summary>
        /// <value>The lets pack list SQL.</value>
        public virtual string PenCommsSQL
        {
            get
            {
                // The inner join keeps only communications whose employee number matches an
                // employee, giving one row per communication; there is no WHERE or ORDER BY here,
                // as those come from SqlWhere and GetSortOrder.
                return " SELECT employees.employeeno,employeepensioncommunications.createddate,employeepensioncommunications.workerstatusid, " +
                    " employeepensioncommunications.communicationid,employeepensioncommunications.relevantperiod, " +
                    "employeepensioncommunications.sent,employees.surname,employees.forename1,employees.forename2, " +
                    "employees.employeecode " +
                  " FROM (employees " +
                " INNER JOIN employeepensioncommunications " +
                " ON employees.employeeno = employeepensioncommunications.employeeno) ";

            }
        }
        /// <summary>
        /// Gets the SQL where.
        /// </summary>
        /// <value>The SQL where.</value>
        public override string SqlWhere
        {
            get
            {
                //just override to  add the extra filters
                StringBuilder activeString = new StringBuilder();
                // A bespoke clause replaces the access-level, employee and additional selections
                // entirely, but the category and date filters below are still added after it.
                if (string.IsNullOrWhiteSpace(Options.BespokeWhereClause))
                {
                    activeString.Append(GetAccessLevelSQL(activeString));
                    activeString.Append(GetEmployeeSelectionSQL(activeString));
                    activeString.Append(GetAdditionalSelectionSQL(activeString));
                }
                else
                {
                    // we are on custom run
                    activeString.Append(Options.BespokeWhereClause);
                }
                // AndString before each extra condition puts AND between parts only when text
                // already precedes it: with nothing before it the clause is just the Sent test,
                // and after a bespoke clause X it reads X AND employeepensioncommunications.Sent =
                // true.
                if (letterCategory == LetterCategory.Sent)// sent
                {
                    AndString(ref activeString);
                    activeString.Append("employeepensioncommunications.Sent = true ");
                }
                else if (letterCategory == LetterCategory.NotSent)// not sent
                {
                    AndString(ref activeString);
                    activeString.Append("employeepensioncommunications.Sent = false ");
                }
                // 1899-12-30 is treated as an unset date, so that bound is left off; a set date is
                // written as an Access-style #...# literal in month/day/year order with the
                // invariant culture, so the separators are slashes whatever the machine's locale.
                if (Options.FromDate != new DateTime(1899, 12, 30)) // not the minimum date for a date control
                {
                    AndString(ref activeString);
                    activeString.Append("employeepensioncommunications.CreatedDate >= #" + this.Options.FromDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# ");
                }
                if (Options.ToDate != new DateTime(1899, 12, 30)) // not the minimum date for a date control
                {
                    AndString(ref activeString);
                    activeString.Append("employeepensioncommunications.CreatedDate <= #" + this.Options.ToDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# ");
                }
                return activeString.ToString();
            }
        }

        private static void AndString(ref StringBuilder builder)
        {
            // Checks the text built so far, not the part about to be added, so the first condition
            // never gets a leading AND; a builder holding only whitespace also counts as empty.
            if (!string.IsNullOrWhiteSpace(builder.ToString()))
            {
                builder.Append(" AND ");
            }
        }

        #endregion

        #region Where String

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <returns></returns>
        public override string GetSortOrder()
        {
            // Keeps each employee's letters together by surname, first forename and code, then
            // lists them in relevant-period order.
            return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, employeepensioncommunications.relevantperiod ";
        }
        #endregion

        #region Parameters
        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(LocalReport report)
        {
     
            // DetailLevel comes from the prerequisites' DeptCoTotals setting; the dates use
            // default-culture ToString, so an unset date reaches the report as the 1899-12-30
            // value, and Category is passed as the enum member name.
            ReportParameter paramDetailLevel = new ReportParameter("DetailLevel", this.PreRequisites.DeptCoTotals.ToString());
            ReportParameter paramFromDate = new ReportParameter("FromDate", this.Options.FromDate.ToString());
            ReportParameter paramToDate = new ReportParameter("ToDate", this.Options.ToDate.ToString());
            ReportParameter paramCategory = new ReportParameter("Category", letterCategory.ToString());
            ReportParameter[] parameters = new ReportParameter[] { paramDetailLevel, paramFromDate, paramToDate, paramCategory };
            report.SetParameters(parameters);
        }
        #endregion
        /// <summary>
        /// Gets the publish file name customisation.
        /// </summary>
        /// <value>The publish file name customisation.</value>
        public override string PublishFileNameCustomisation
        {
            get
            {
                // Names the published file after whichever date bounds are set, in day-month-year
                // with dashes; a ToDate alone gives "Start to dd-MM-yyyy Pension Communications
                // List", and with neither set only the plain title is used.
                if (this.Options.FromDate > new DateTime(1899, 12, 30) && this.Options.ToDate > new DateTime(1899, 12, 30))
                {
                    return this.Options.FromDate.ToString("dd-MM-yyyy") + " to " + this.Options.ToDate.ToString("dd-MM-yyyy") + " Pension Communications List";
                }
                else if (this.Options.FromDate > new DateTime(1899, 12, 30) && this.Options.ToDate == new DateTime(1899, 12, 30))
                {
                    return this.Options.FromDate.ToString("dd-MM-yyyy") + " to End Pension Communications List";
                }
                else if (this.Options.FromDate == new DateTime(1899, 12, 30) && this.Options.ToDate > new DateTime(1899, 12, 30))
                {
                    return "Start to " + this.Options.ToDate.ToString("dd-MM-yyyy") + " Pension Communications List";
                }
                return "Pension Communications List";
            }
        }

        #region Pre-Processing

        /// <summary>
        /// Performs the pre processing.
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            // Returns success without calling the base preprocessing, so nothing is prepared
            // before the queries run.
            return true;
        }
        #endregion
        #endregion
    }
}
