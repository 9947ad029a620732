/*
 * Produces an employee year-to-date report from a per-employee YTD table that preprocessing builds
 * before the query runs. PerformPreProcessing runs the base preprocessing, then creates that table
 * through DatabaseAdmin and reports progress. YTDSQL reads it from the test database joined to
 * employees and departments, while company details come from the live database. SqlWhere limits
 * rows by access level and employee selection, and GetSortOrder supplies the ORDER BY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using System.Windows.Forms;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class EmployeeYTDs : AbstractOther
    {
        public EmployeeYTDs(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Employee YTDs"; }
        }

        public override Int32 ReportId
        {
            get { return 775; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The YTD data comes from the test database, where preprocessing creates the YTD
                // table; the company header still comes from the live database.
                return new List<SQLStatement>()
                {
                       new SQLStatement(Common.Enums.DBType.Test, "YTDDataSet", YTDSQL, true),
                       new SQLStatement(Common.Enums.DBType.Live, "CompanyDataSet",  CompanySQL)
                };
            }
        }

        private string YTDSQL
        {
            get
            { 
                // Column names that start with a digit are bracketed and renamed with the number
                // at the end, so NI group 1's [1ees] becomes Ees1. Groups 1 to 4 each carry a
                // letter, NIable gross, earnings 1a to 1d, Ees and Ers. The inner join keeps only
                // employees with a YTD row, and the left join keeps employees with no department.
                return 
                   " SELECT employees.employeecode,employees.surname,employees.forename1,eyuemployeeytds.taxcode,  " +
                   " eyuemployeeytds.taxablegross,  eyuemployeeytds.taxpaid,eyuemployeeytds.studentloan,eyuemployeeytds.smp,eyuemployeeytds.ospp,eyuemployeeytds.sap,  " +
                   " eyuemployeeytds.aspp,eyuemployeeytds.grosspension,eyuemployeeytds.netpension,eyuemployeeytds.trivialcommutation,  " +
                   " eyuemployeeytds.benefitstaxed,eyuemployeeytds.[1niletter] AS NILetter1,  " +
                   " eyuemployeeytds.[1niablegross] AS NIableGross1,eyuemployeeytds.[1earnings1a] AS Earnings1a1,  " +
                   " eyuemployeeytds.[1earnings1b] AS Earnings1b1,eyuemployeeytds.[1earnings1c] AS Earnings1c1,  " +
                   " eyuemployeeytds.[1earnings1d] AS Earnings1d1,eyuemployeeytds.[1ees] AS Ees1,eyuemployeeytds.[1ers] AS Ers1,  " +
                   " eyuemployeeytds.[2niletter] AS NILetter2,eyuemployeeytds.[2niablegross] AS NIableGross2,  "+
                   " eyuemployeeytds.[2earnings1a] AS Earnings1a2,eyuemployeeytds.[2earnings1b] AS Earnings1b2,  " +
                   " eyuemployeeytds.[2earnings1d] AS Earnings1d2,eyuemployeeytds.[2earnings1c] AS Earnings1c2,  " +
                   " eyuemployeeytds.[2ees] AS Ees2,eyuemployeeytds.[2ers] AS Ers2,eyuemployeeytds.[3niletter] AS NILetter3,  " +
                   " eyuemployeeytds.[3niablegross] AS NIableGross3,eyuemployeeytds.[3earnings1a] AS Earnings1a3,  " +
                   " eyuemployeeytds.[3earnings1b] AS Earnings1b3,eyuemployeeytds.[3earnings1c] AS Earnings1c3,  " +
                   " eyuemployeeytds.[3earnings1d] AS Earnings1d3,eyuemployeeytds.[3ees] AS Ees3,eyuemployeeytds.[3ers] AS Ers3,  " +
                   " eyuemployeeytds.[4niletter] AS NILetter4,eyuemployeeytds.[4niablegross] AS NIableGross4,  " +
                   " eyuemployeeytds.[4earnings1a] AS Earnings1a4,eyuemployeeytds.[4earnings1b] AS Earnings1b4,  " +
                   " eyuemployeeytds.[4earnings1c] AS Earnings1c4,eyuemployeeytds.[4earnings1d] AS Earnings1d4,  " +
                   " eyuemployeeytds.[4ees] AS Ees4,eyuemployeeytds.[4ers] AS Ers4,employees.p46penannualpension,  " +
                   " employees.p46penrecentlybereaved,companydepartments.departmentname,companydepartments.departmentid,  " +
                   " EYUEmployeeYTDs.FlexDrawdownTaxable, EYUEmployeeYTDs.FlexDrawdownNonTaxable, EYUEmployeeYTDs.FAPR,  " +
                   " EYUEmployeeYTDs.PensionDeathBen, EYUEmployeeYTDs.SMP, EYUEmployeeYTDs.SSP  " +
                      
                   " FROM ((employees  "+
                   " INNER JOIN eyuemployeeytds  " +
                   " ON employees.employeeno = eyuemployeeytds.employeeno)  " +
                   " LEFT OUTER JOIN companydepartments  " +
                   " ON employees.departmentno = companydepartments.departmentid) ";
            }
        }
            
        
        public override string SqlWhere
        {
            get
            {
                // Each helper is handed the builder built so far, and its result is appended in
                // turn: access level first, then employee selection.
                StringBuilder sb = new StringBuilder();
                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));
                return sb.ToString();
            }
        }
    

		public override string GetSortOrder()
		{
			switch (Options.Order)
			{
                // Department-ID orders sort the same as the plain code and surname orders, and
                // cost-centre orders sort by department.
                case Common.Enums.SortOrder.EmployeeCode:
                case Common.Enums.SortOrder.DepartmentIDThenEmployeeCode:
				return " Order By Employees.EmployeeCode";
                case Common.Enums.SortOrder.Surname:
                case Common.Enums.SortOrder.DepartmentIDThenSurname:
				return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode";
                case Common.Enums.SortOrder.DepartmentThenEmployeeCode:
                case Common.Enums.SortOrder.CostCentreThenEmployeeCode:
 				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case Common.Enums.SortOrder.DepartmentThenSurname:
                case Common.Enums.SortOrder.CostCentreThenSurname:
				return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
			   default:
				// Any unlisted order sorts by department name, then employee code.
				return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
			}
		}


        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            // TaxYear is passed through as text for the report to display.
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new ReportParameter[] { order, taxYear });
        }


        public override bool PerformPreProcessing()
        {
            // The YTD table is created only when the base preprocessing returns true; if the base
            // returns false, no error message is shown.
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Builds the YTD table that YTDSQL later reads from the test database.
                    databaseAdmin.CreateREPOEYUEmployeYTDs(Options);
                    ReportPercentageCompleted(68);
                    return true;
                }
                catch (Exception deptException)
                {
                    // A failure is shown to the user and turned into a false result, so report
                    // production stops without rethrowing.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + deptException.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Both failure paths end here, moving progress to 75 before returning false.
            ReportPercentageCompleted(75);
            return false;
        }

    }
}
