/*
 * Defines a holidays year-to-date summary that lists each employee with their department and
 * year-to-date holiday value. Company details fill the header. Preprocessing loads the report
 * pages and reports progress, and any failure there just returns false.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class HolidayYTD : AbstractSummary
    {
        public HolidayYTD(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Holidays YTD"; }
        }

        public override Int32 ReportId
        {
            get { return 723; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Company details feed the header; the holidays query is the statement flagged
                // true.
                return new List<SQLStatement>()
                {
                       new SQLStatement(Common.Enums.DBType.Live, "HeaderDataSet",      CompanySQL),
                       new SQLStatement(Common.Enums.DBType.Live, "HolidaysYTDDataSet", HolidaysYTDSQL, true)
                };
            }
        }

        public virtual string HolidaysYTDSQL
        {
            get
            {
                // Both joins are left outer joins, so employees with no payment row, or none under
                // their current department, still appear with a null HolidayValueYTD. Employees
                // with no department still appear with a null department name.
                return " SELECT Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, Employees.EmployeeNo, " +
                       "Employees.DepartmentNo, CompanyDepartments.DepartmentName, "+
                       " EmployeePayments.HolidayValueYTD " +

                       " FROM ((Employees LEFT OUTER JOIN "+
                       " EmployeePayments ON Employees.DepartmentNo = EmployeePayments.DepartmentNo AND Employees.EmployeeNo = EmployeePayments.EmployeeNo) "+
                       " LEFT OUTER JOIN "+
                       " CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) ";

            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // Only the sort order is passed as a parameter.
                ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
                report.SetParameters(new ReportParameter[] { order });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }


        public override bool PerformPreProcessing()
        {
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            try
            {
                // Loads the report pages before progress moves to 60.
                LoadReportPages();
                ReportPercentageCompleted(60);

                return true;
            }
            catch (Exception )
            {
                // The exception is swallowed with no message, so the caller only sees false.
                return false;
            }

        }
    }
}
