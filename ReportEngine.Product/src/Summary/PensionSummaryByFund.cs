/*
 * Pension summary report for a single fund. Pre-processing builds a pension summary working
 * database for Options.FundNo, and the report reads it through the Jet query with a filter that
 * keeps only rows carrying a pension adjustment. A company header query and three parameters
 * supply the rest of the data the report definition uses.
 */
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Database;
using System;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PensionSummaryByFund : AbstractSummary
    {
        public PensionSummaryByFund(ReportPrerequisites preRequisites, ReportOptions options, int operatorId
            )
            : base(preRequisites, options, operatorId)
        { }

        public override string ReportDescription
        {
            get
            {
                return ("Pension Summary By Fund");
            }
        }

        public override int ReportId
        {
            get
            {
                return (140);
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter DetailLevelParameter = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            ReportParameter WeekNoParameter = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter MonthNoParameter = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            report.SetParameters(new[] { DetailLevelParameter, WeekNoParameter, MonthNoParameter });
        }

        /// <summary>
        /// CompanySQL and PensionSummaryBySQL come from the summary base class; this override sets
        /// only the data set names and the two data sources.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return (new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SQLServer, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.JetEngine, "PensionSummaryDataSet", PensionSummaryBySQL, true)

                });
            }
        }

        /// <summary>
        /// The summary base filter is extended with AND when it is non-empty. A row is kept when
        /// either the employer or the employee pension flag is set and AdjTP is non-zero, so a row
        /// with AdjErsPension true and AdjTP 0 is dropped.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder joinSb = new StringBuilder();
                joinSb.Append(base.SqlWhere);
                if (joinSb.Length > 0)
                {
                    joinSb.Append(" AND");
                }
                joinSb.Append(" ((PensionSummary.AdjErsPension AND PensionSummary.AdjTP <> 0)" +
                               " OR (PensionSummary.AdjEesPension AND PensionSummary.AdjTP <> 0)) ");
                return (joinSb.ToString());
            }
        }

        /// <summary>
        /// Only employee-code or surname ordering is produced. The department, cost-centre and
        /// department-name choices fall back to these employee-level orders, and any other value
        /// sorts by employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.Payroll:
                case SortOrder.EmployeeCode:
                case SortOrder.DepartmentCodeEmployeeCode:
                case SortOrder.CostCenterEmployeeCode:
                    return (" Order By Employees.EmployeeCode");
                case SortOrder.EmployeeSurname:
                case SortOrder.DepartmentCodeEmployeeSurname:
                case SortOrder.CostCenterEmployeeSurname:
                case SortOrder.DepartmentName:
                    return (" Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode");
            }
            return (" Order By Employees.EmployeeCode");
        }


        /// <summary>
        /// The period string is built with the NoLeaversCurrentMonth type before the fund's
        /// database is created. Errors go through ShowPreprocessingErrorMessage, and only the
        /// failure paths report 75 percent before returning false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    string periodString = base.GetPeriodString(PeriodStringType.NoLeaversCurrentMonth);
                    dbAdmin.CreatePensionSummaryDatabase(periodString, Options.FundNo);
                    return (true);
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return (false);
        }
    }
}
