/*
 * Reports employees' pension adjustment data. PerformPreProcessing builds a series of REPO tables
 * through DatabaseAdmin in a fixed order, without calling the base pre-processing. SqlWhere takes
 * the base filter and adds a test on CompanyAdjustments for pension adjustments with the listed
 * calculation bases, an optional fund, and active employees. GetSortOrder picks code or name
 * ordering.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class PensionStatus : AbstractOther
    {
        public PensionStatus(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get { return "Pension Status"; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get { return 772; }
        }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            ReportParameter detailLevel =
                new ReportParameter("DetailLevel", base.PreRequisites.DeptCoTotals.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel });
        }

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { 
                    new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.sqlServer, "PensionStatusDataSet", PensionStatusSQL, true)
                };
            }
        }

        public override string CompanySQL
        {
            get { return "SELECT CompanyNo, Name FROM Company "; }
        }

        public override bool PerformPreProcessing()
        {
            // The additional selection text is built once, up front, and passed to the payment
            // table step as selLink. Here it is produced for every product, not only for Openings
            // and Wages.
            StringBuilder sb = new StringBuilder();
            sb.Append(GetAdditionalSelectionSQL(sb));

            string selLink = sb.ToString();
            DatabaseAdmin dbAdmin = new DatabaseAdmin(base.Options);

            try
            {
                //Create the Company DB
                dbAdmin.CreateREPOCompanyDepartments();

                //Create the Employee DB
                dbAdmin.CreateREPOEmployees();
                dbAdmin.CreateREPOEmployees2();
                dbAdmin.CreateREPOEmployeeExtraData();

                base.ReportPercentageCompleted(65);

                // The same WSTAR period string is passed to both the payment table step and the
                // PayDeds table step.
                string wStart = GetPeriodString(PeriodStringType.WSTAR);
                dbAdmin.CreateREPOPaymentTable(base.Options, base.PreRequisites, wStart, selLink);

                // Progress moves through 65, 70 and 75 percent, with the last two reported back to
                // back.
                base.ReportPercentageCompleted(70);
                
                base.ReportPercentageCompleted(75);

                dbAdmin.CreateREPOPayDedsTable(base.Options, wStart);

                dbAdmin.PopulateCompanyAdjustmentTable();

                //Create the EAD DB
                dbAdmin.CreateREPOEmployeeAdditionsTable(base.Options);

                //Create the EDS DB
                dbAdmin.CreateREPOEmployeeDeductions(base.Options);

                // Success returns without any further progress report. An exception at any step
                // stops the sequence without undoing earlier steps here, shows an error box, and
                // returns false after reporting 75 percent.
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            base.ReportPercentageCompleted(75);

            return false;
        }

        /// <summary>
        /// Gets the SQL where clause.
        /// </summary>
        /// <value>The SQL where clause.</value>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // base.SqlWhere is read first, and AND is inserted only when it yields non-blank
                // text.
                sb.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }

                // The adjustment test is always appended in parentheses. With an empty base filter
                // and FundNo 2, the result is " (CompanyAdjustments.CalculationBasis IN
                // (0,1,2,6,7,8,9,10) AND CompanyAdjustments.Pension = True AND
                // CompanyAdjustments.FundNo = 2 AND Employees.ActiveStatus = 1 )".
                sb.Append(" (CompanyAdjustments.CalculationBasis IN (0,1,2,6,7,8,9,10) AND CompanyAdjustments.Pension = True AND ");
                // A positive FundNo selects that fund; zero or less keeps any FundNo other than
                // -1.
                if (base.Options.FundNo > 0)
                {
                    sb.Append("CompanyAdjustments.FundNo = " + base.Options.FundNo);
                }
                else
                {
                    sb.Append("CompanyAdjustments.FundNo <> -1 ");
                }

                sb.Append(" AND Employees.ActiveStatus = 1 )");
                

                return sb.ToString();
            }
        }

        /// <summary>
        /// Code variants and any unlisted order sort by EmployeeCode; the name variants sort by
        /// surname, first forename, then code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (base.Options.Order)
            {
                case SortOrder.Code:
                case SortOrder.CodeWithinCompany:
                case SortOrder.CodeWithinDepartment:
                case SortOrder.CodeWithinPositionReportsTo:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.Name:
                case SortOrder.NameWithinCompany:
                case SortOrder.NameWithinDepartment:
                case SortOrder.NameWithinPositionReportsTo:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";

                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

    }
}
