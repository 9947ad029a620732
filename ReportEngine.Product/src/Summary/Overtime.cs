/*
 * Lists overtime hours, meaning rows with hours worked and a rate factor above 1, read from the
 * temp database with a company header. PerformPreProcessing first runs the inherited preparation
 * and then CreateREPOEmployeeHoursPaidTable for the current period. OvertimeSQL then selects from
 * the EmployeeHoursPaid table. SqlWhere adds the overtime test to the inherited filter, and
 * GetSortOrder maps each sort option to an ORDER BY over employee, department or cost-centre
 * columns.
 */
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using System;
using Microsoft.Reporting.WinForms;
using System.Text;

    namespace ReportEngine.Product.ReportClasses.Summary
{
    public class Overtime : AbstractSummary
    {        
        protected string groupByField;
        protected string groupByJoin;

        public Overtime(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return "Overtime"; }
        }

        public override int ReportId
        {
            get { return 143; }
        }
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
            ReportParameter weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter detailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());

            report.SetParameters(new[] { weekNo, monthNo, order, detailLevel });
            }
            catch (Exception)
            {

                throw;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The list is filled and returned inside the try block, so the caller gets both
                // statements: the header from the server database and the overtime rows from the
                // temp database.
                List<SQLStatement> sqlStatements = new List<SQLStatement>();

                try
                {                    
                    sqlStatements.Add(new SQLStatement(DBType.ServerDatabase, "HeaderDataSet", CompanySQL));
                    sqlStatements.Add(new SQLStatement(DBType.TempatabseDatabase, "OvertimeDataSet", OvertimeSQL,true));

                    return sqlStatements;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlStatements = null ;
                }                
            }
        }

        public virtual string OvertimeSQL
        {
            get
            {
                StringBuilder innerSql = new StringBuilder();
                innerSql.Append(" SELECT EmployeePayments.PayrunPeriodNo");
                innerSql.Append(" ,EmployeePayments.PayrollDate");
                innerSql.Append(" ,EmployeePayments.EmployeeNo");                
                innerSql.Append(" ,EmployeeHoursPaid.RatePaid");
                innerSql.Append(" ,EmployeeHoursPaid.HoursWorked");
                innerSql.Append(" ,EmployeeHoursPaid.FactorValue");
                innerSql.Append(" ,Employees.Surname");
                innerSql.Append(" ,Employees.EmployeeCode");
                innerSql.Append(" ,Employees.ActiveStatus");
                innerSql.Append(" ,Employees.Forename1");
                innerSql.Append(" ,Employees.Forename2");
                innerSql.Append(" ,Employees.AccessLevel");
                innerSql.Append(" ,CostCentres.CostCentreName");
                innerSql.Append(" ,CompanyDepartments.DepartmentName");
                // EmployeeHoursPaid is outer-joined on EmployeeNo only, and Employees is joined
                // through the hours table rather than through payments.
                innerSql.Append(" FROM (((EmployeePayments LEFT JOIN EmployeeHoursPaid ON EmployeePayments.EmployeeNo = EmployeeHoursPaid.EmployeeNo)");
                innerSql.Append(" LEFT JOIN Employees ON EmployeeHoursPaid.EmployeeNo = Employees.EmployeeNo) ");
                // Department and cost centre are both matched on EmployeePayments.DepartmentNo, so
                // either name can be null when that number has no match in its table.
                innerSql.Append(" LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)");
                innerSql.Append(" LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ");
                return innerSql.ToString();
            }
        }

    
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }

                // Because both conditions test EmployeeHoursPaid columns, payment rows with no
                // matching hours row, whose columns are null, are dropped. A factor of 1.5 with 8
                // hours is kept, and a factor of exactly 1 is not.
                sqlWhere.Append(" (EmployeeHoursPaid.HoursWorked > 0 AND EmployeeHoursPaid.FactorValue > 1) ");

                return sqlWhere.ToString();
            }
        }
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                    return " Order By Employees.EmployeeCode ";
                // EmployeeNamePayroll sorts the same way as EmployeeCode.
                case SortOrder.EmployeeNamePayroll:
                    return " Order By Employees.EmployeeCode ";
                case SortOrder.EmployeeNameSortable:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.DepartmentPayroll:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.DepartmentSortable:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                // The processing-centre options sort by CostCentreName from the cost-centre join.
                case SortOrder.ProcessingCentrePayroll:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.ProcessingCentreSortable:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    // Any other option, including DepartmentPayroll's sibling values not listed,
                    // falls back to department then employee code.
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }

        public override bool PerformPreProcessing()
        {
            DatabaseAdmin admin = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    // The hours table is rebuilt for the OpenSpace-format period string, and the
                    // options are passed along as well.
                    string periodString = GetPeriodString(PeriodStringType.OpenSpace);

                    admin.CreateREPOEmployeeHoursPaidTable(Options, periodString);

                    return true;
                }
                catch (Exception ex)
                {
                    // A failure in the hours-table build is shown to the user and turns into a
                    // false return; unlike the exceptions report, no progress percentage is
                    // reported here.
                    ShowPreprocessingErrorMessage(ex);
                }
            }

            return false;
        }
    }    
}
