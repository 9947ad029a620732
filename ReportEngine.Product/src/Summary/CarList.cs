/*
 * Lists every car with its allocations for the selected tax year, which is also passed to the
 * report as its only parameter. The query starts from Cars and left-joins a derived set of
 * allocations joined to employees and filtered to Options.TaxYear. Cars with no allocation that
 * year still appear with empty allocation columns. Rows are ordered by registration, then
 * allocation start date.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class CarList : AbstractSummary
    {
        public CarList(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get
            {
                return "Car List";
            }
        }

        public override int ReportId
        {
            get
            {
                return 837;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter taxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());

            report.SetParameters(new[] { taxYear });
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
			    {
                    new SQLStatement(DBType.SqlServer, "HeaderDataSet", CompanySQL), 
                    new SQLStatement(DBType.SqlServer, "CarListDataSet", CarListSQL)
			    };
            }
        }

        /// <summary>
        /// Because allocations are the right side of the join, a car allocated twice in the tax
        /// year yields two rows, one per allocation, while an unallocated car yields one row with
        /// null employee and date columns.
        /// </summary>
        public virtual string CarListSQL
        {
            get
            {
                return
                    "SELECT c.Registration, c.Make, c.Model, s.StartDate, s.EndDate, s.CarCashEquivalent, s.FuelCashEquivalent, " +
                    "s.PaidThroughPayroll, s.PaidThroughPayrollOffset, s.EmployeeCode, s.Surname, s.Forename1, s.Forename2 FROM Cars c " +
                    "LEFT OUTER JOIN [ SELECT ca.CarID, ca.TaxYear, ca.StartDate, ca.EndDate, ca.CarCashEquivalent, ca.FuelCashEquivalent, ca.PaidThroughPayroll, ca.PaidThroughPayrollOffSet, e.EmployeeCode, e.Surname, e.Forename1, e.Forename2 FROM CarAllocations ca INNER JOIN Employees e ON ca.EmployeeID = e.EmployeeNo WHERE ca.TaxYear = " + Options.TaxYear.ToString() + "]. AS s ON c.CarID = s.CarID ORDER BY Registration, StartDate ";
            }
        }
    }
}
