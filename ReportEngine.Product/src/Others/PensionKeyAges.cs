/*
 * Reports the pension key age rows of active employees, for one fund or across funds.
 * PerformPreProcessing runs the base step and then has DatabaseAdmin build the key age data from
 * the options. The main dataset reads PensionKeyAges over ODBC joined to Employees, alongside the
 * company name and the full list of pension funds from SQL Server. SqlWhere combines the usual
 * selection helpers with an active-employee and fund filter, and GetSortOrder picks code or name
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
    using Product = ReportEngine.Common.Enums.Product;
    public class PensionKeyAges : AbstractOther
    {
        public PensionKeyAges(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Used as the prefix for published files: the options' tax year, a single space, then
        /// OpenSpacePeriodString.
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                return base.Options.TaxYear + " " + OpenSpacePeriodString;
            }
        }

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get { return "Pension Age Report"; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get { return 771; }
        }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            ReportParameter detailLevel =
                new ReportParameter("DetailLevel", base.PreRequisites.DeptCoTotals.ToString());

            // The sort order is sent as the enum member name, for example "NameWithinDepartment".
            ReportParameter sortOrder = new ReportParameter("Order", base.Options.Order.ToString());

            report.SetParameters(new ReportParameter[] { detailLevel, sortOrder });
        }

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The PensionFundNameDataSet query has no WHERE of its own and selects every row
                // of PensionFunds.
                return new List<SQLStatement> { 
                    new SQLStatement(DBType.sqlServer, "CompanyDataSet", CompanySQL), 
                    new SQLStatement(DBType.sqlODBC, "PensionKeyAgeDataSet", PensionKeyAgeSQL, true),
                    new SQLStatement(DBType.sqlServer, "PensionFundNameDataSet", PensionFundNameSQL)
                };
            }
        }

        #region SQL
        /// <summary>
        /// The inner join keeps only key age rows whose EmployeeNo matches an employee. An employee
        /// with several key age rows appears once per row.
        /// </summary>
        public string PensionKeyAgeSQL
        {
            get
            {
                return
                    " SELECT " +
                        "Employees.EmployeeCode, " +
                        "Employees.Surname, " +
                        "Employees.Forename1, " +
                        "Employees.Forename2, " +
                        "Employees.NINo, " +
                        "Employees.DOB, " +
                        "Employees.Male, " +
                        "Employees.CurrentNIRate, " +
                        "PensionKeyAges.Age, " +
                        "PensionKeyAges.FundNo, " +
                        "PensionKeyAges.SchemeRef " +
                    " FROM " +
                        "(PensionKeyAges INNER JOIN " +
                        "Employees ON PensionKeyAges.EmployeeNo = Employees.EmployeeNo) ";
            }
        }

        public string PensionFundNameSQL
        {
            get
            {
                return "SELECT Name, FundNo, SchemeRef FROM PensionFunds";
            }
        }
        #endregion

        public override string SqlWhere
        {
            get
            {
                string active = " (Employees.ActiveStatus = 1) ";

                // A positive FundNo limits rows to that fund; FundNo 4, for example, gives "
                // (Employees.ActiveStatus = 1)  AND PensionKeyAges.FundNo  = 4". Otherwise every
                // row whose FundNo is not -1 is kept.
                if (base.Options.FundNo > 0)
                {
                    active += " AND PensionKeyAges.FundNo  = "  + base.Options.FundNo.ToString(); 
                }
                else
                {
                    active += " AND PensionKeyAges.FundNo <> -1 ";
                }


                // Without a bespoke clause, the selection helpers build the filter, each receiving
                // the builder as built so far. The additional selection applies only to Openings
                // and Wages, and AND joins the active and fund filter only after non-blank text.
                if (string.IsNullOrWhiteSpace(base.Options.BespokeWhereClause))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(GetAccessLevelSQL(sb));
                    sb.Append(GetEmployeeSelectionSQL(sb));

                    if (base.Options.PayrollProduct == Product.Openings ||
                        base.Options.PayrollProduct == Product.Wages)
                    {
                        sb.Append(GetAdditionalSelectionSQL(sb));
                    }

                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Append(" AND ");
                    }

                    sb.Append(active);
                    return sb.ToString();
                }
                else
                {
                    // A bespoke clause replaces the generated selection, and the active and fund
                    // filter is appended after it.
                    return base.Options.BespokeWhereClause + " AND ( + " + active + ")";
                }
            }
        }

        /// <summary>
        /// Code variants sort by EmployeeCode; the name variants and any other order sort by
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
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
            }
        }

        /// <summary>
        /// If the base step fails, nothing is built. On success, the key age data is created from
        /// the full options and progress moves to 70 percent. An exception is shown in a message
        /// box, after which the method reports 75 percent and returns false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin adminTools = new DatabaseAdmin(base.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    adminTools.CreatePensionKeyAgeDatabase(base.Options);
                    base.ReportPercentageCompleted(70);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            base.ReportPercentageCompleted(75);
            return false;
        }

    }
}
