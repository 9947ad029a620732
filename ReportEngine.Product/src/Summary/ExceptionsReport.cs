/*
 * Builds the exceptions summary from four queries. A company header comes from the server
 * database, and three sets come from the temp database: exception rows, anomaly rows and one row
 * of head counts by pay frequency. PerformPreProcessing runs the inherited preparation and then
 * CreateREPOAnomalies for the current period. SqlWhere narrows the inherited filter to active
 * employees. The anomaly and count queries add the access-level filter from GetAccessLevelSQL
 * inline.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System;



namespace ReportEngine.Product.ReportClasses.Summary
{
    public class ExceptionsReport : AbstractSummary
    {
        public ExceptionsReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Exceptions Report"; }
        }

        public override string OverridePageName
        {
            get
            {
                // Differs from ReportDescription, so anything that reads this property gets
                // "Anomaly Report" rather than "Exceptions Report".
                return "Anomaly Report";  
            }
        }

        public override int ReportId
        {
            get { return 105; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Only the header set is read from the server database; the exception, anomaly and
                // count sets are all read from the temp database.
                List<SQLStatement> sql = new List<SQLStatement>
                {
                    new SQLStatement(DBType.ServerDatabase, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.TempatabseDatabase, "ExceptionsDataSet", ExceptionsSQL,true),
                    new SQLStatement(DBType.TempatabseDatabase, "AnomaliesDataSet", AnomaliesSQL),
                    new SQLStatement(DBType.TempatabseDatabase, "PeriodCountsDataSet", PeriodCountsSQL)
                };

                return sql;
            }
        }


        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                // A blank inherited clause gets no joining AND. For example, an empty base gives "
                // Employees.ActiveStatus = 1 ", while a base of "X" gives "X AND
                // Employees.ActiveStatus = 1 ".
                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
                sqlWhere.Append(" Employees.ActiveStatus = 1 ");
                return sqlWhere.ToString();
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            ReportParameter weekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter monthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());            
            // ShowAnomalies is the text form of the boolean that CompanyAnomalySettingsConfigured
            // returns, read from the database each time parameters are populated.
            ReportParameter showAnomalies = new ReportParameter("ShowAnomalies", admin.CompanyAnomalySettingsConfigured().ToString());

            report.SetParameters(new[] { order, weekNo, monthNo, showAnomalies });
        }

        public virtual string AnomaliesSQL
        {
            get
            {
                StringBuilder innerSql = new StringBuilder();
                innerSql.Append(" SELECT Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Anomalies.Anomaly ");
                // The inner join keeps only anomalies that have a matching employee; the outer
                // join to EmployeePayments keeps those anomalies even when no payment row exists.
                innerSql.Append(" FROM   (Anomalies INNER JOIN Employees ON Anomalies.EmployeeNo = Employees.EmployeeNo) LEFT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ");
                innerSql.Append(" WHERE ");
                // The text ends with WHERE followed directly by the access-level filter, so the
                // statement is only complete when that filter text is non-empty.
                innerSql.Append(GetAccessLevelSQL(new StringBuilder()));              
                return innerSql.ToString();
            }
        }

        public virtual string ExceptionsSQL
        {
            get
            {
                // Both joins are outer, so employees with no department or no payment row still
                // appear, with nulls in those columns.
                return " SELECT EmployeePayments.PayrunPeriodNo  ,Employees.EmployeeCode  ,Employees.Surname  ,Employees.Forename1  ,Employees.Forename2  ,CompanyDepartments.DepartmentName  ,Employees.CurrentSalary  ,Employees.ActiveStatus  ,Employees.AccessLevel  ,Employees.EmployeeNo  ,EmployeePayments.NetPayTP  ,EmployeePayments.TaxPaidTP  ,EmployeePayments.TotalHoursTP  ,EmployeePayments.WeeklyPayFrequency  ,EmployeePayments.WeeklyPay  ,EmployeePayments.NIPeriods  ,EmployeePayments.SalaryPaidTP  FROM (  Employees LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID  )  LEFT JOIN EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo ";
            }           
        }

        public virtual string PeriodCountsSQL
        {
            get
            {
               // TOP 1 over Employees turns the two scalar subqueries into a single row. Each
               // subquery counts active employees within the access level, one for frequency codes
               // 'M' and 'Q' and one for 'W', '2' and '4'. If Employees is empty, no row comes
               // back.
               return " SELECT TOP 1 (  SELECT Count(Employees.EmployeeNo) AS CountOfEmployeeNo  FROM Employees  WHERE   Employees.ActiveStatus = 1  AND " + GetAccessLevelSQL(new StringBuilder()) + " AND Employees.CurrentPayFrequency in ('M','Q')  ) AS MonthlyCount  ,(  SELECT Count(Employees.EmployeeNo) AS CountOfEmployeeNo  FROM Employees  WHERE   Employees.ActiveStatus = 1  AND " + GetAccessLevelSQL(new StringBuilder()) + " AND Employees.CurrentPayFrequency in ('W','2','4')  ) AS WeeklyCount  FROM Employees ";
            }
        }

        public override bool PerformPreProcessing()
        {
            // The admin object is created before the base check, so it exists even when the base
            // step fails.
            DatabaseAdmin admin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // The period string is built in the OpenSpace format before it is passed to
                    // CreateREPOAnomalies together with the additional selection criteria.
                    string periodString = GetPeriodString(PeriodStringType.OpenSpace);
                    admin.CreateREPOAnomalies(periodString, Options.AdditionalSelectionCriteria);
                   
                    ReportPercentageCompleted(75);

                    return true;
                }
                catch (Exception ex)
                {
                    // The exception is shown to the user rather than rethrown, and control falls
                    // through to the failure return below.
                    ShowPreprocessingErrorMessage(ex);
                }
            }

            // Progress is set to 75 on failure as well, whether the base step returned false or
            // the anomaly build threw.
            ReportPercentageCompleted(75);

            return false;
        }
    }
}
