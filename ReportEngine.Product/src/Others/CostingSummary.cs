/*
 * Produces the costing summary. It returns one row per employee and cost centre, with salary,
 * hours, tax, employee and employer NI and net amounts summed from CostConsolidation. Each amount
 * is a correlated subquery that matches the outer row's employee and cost centre. customWhere
 * inserts the access level and employee selection filters, plus an additional selection for HQPlus
 * products, between the joins and the GROUP BY. The chosen sort order is also passed to the
 * rendered report as the Order parameter. PerformPreProcessing loads the report pages and reports
 * progress before the data is used.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Others
{
    using Product = ReportEngine.Common.Enums.Product;
    /// <summary>
    /// Costing Summary
    /// </summary>
    public class CostingSummary : AbstractOther
    {

        /// <summary>
        /// Only forwards to the base constructor; all filtering and sorting come from Options at
        /// query time.
        /// </summary>
        public CostingSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region IReport Members

        public override string ReportDescription
        {
            get { return "Costing Summary"; }
        }
    
        public override int ReportId
        {
            get { return 722; }
        }
  
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Header data reuses the base CompanySQL; the costing dataset is the one flagged
                // with true.
                List<SQLStatement> output = new List<SQLStatement>
                                                {                            
                                                    new SQLStatement(DBType.HQ, "HeaderDataSet", CompanySQL),      
                                                    new SQLStatement(DBType.HQ, "CostingDataSet", CostingSql, true)
                                                };
                return output;
            }
        }

        public override string GetSortOrder()
        {
            // Maps the chosen sort to an ORDER BY clause. EmployeeCode,
            // EmployeeNameWithEmployeeCodeinBrackets, EmployeeNumeric and AccessLevel sort by cost
            // centre then employee code. The three name options sort by cost centre then surname
            // and first forename. Any other value falls through to department name then employee
            // code.
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.EmployeeNameWithEmployeeCodeinBrackets:
                case SortOrder.EmployeeNumeric:
                case SortOrder.AccessLevel:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode ";
                case SortOrder.EmployeeNameCaseInsensitive:
                case SortOrder.EmployeeNameCaseSensitive:
                case SortOrder.AlphabeticalOnlySortByEmployeeName:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
            }

            return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
        }

        public override string SqlWhere
        {
            // Returns an empty string; this report's filter is built inside CostingSql through
            // customWhere instead.
            get { return ""; }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Sends the enum member name as text, so SortOrder.EmployeeCode arrives in the report
            // as "EmployeeCode".
            ReportParameter order = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new[] { order });
        }

        private string CostingSql
        {
            get
            {
    // CostConsolidation drives the query. Each row's Element code picks the column it feeds: '0'
    // Salary, any code starting with 'H' AllHours, '3' Tax, '4' NIEes, '5' NIErs, '6' NET. Every
    // subquery sums the whole table per Element, cost centre and employee, then its HAVING keeps
    // only the group for the outer row's employee and cost centre. A combination with no matching
    // amounts yields null for that column.
    StringBuilder _sql = new StringBuilder();
    _sql.Append(" SELECT CostConsolidation.EmpCode ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,Employees.EmployeeCode ");
        _sql.Append(" ,Employees.EmployeeNo ");
        _sql.Append(" ,Employees.Surname ");
        _sql.Append(" ,Employees.Forename1 ");
        _sql.Append(" ,Employees.Forename2 ");
        _sql.Append(" ,Employees.AccessLevel ");
        _sql.Append(" ,CostCentres.CostCentreName ");
        // A missing cost centre key is turned into 0 here and on both sides of each subquery's
        // HAVING. Amounts with a null CostCentre therefore still line up with the outer row that
        // has no cost centre.
        _sql.Append(" ,IIf(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey) AS MyKey ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        _sql.Append(" GROUP BY CostConsolidation.Element ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((CostConsolidation.Element) = '0') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS Salary ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        // Grouping by the first character merges every H-prefixed element, such as two different
        // hour codes, into one AllHours total per employee and cost centre.
        _sql.Append(" GROUP BY Left(CostConsolidation.Element, 1) ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((Left(CostConsolidation.Element, 1)) = 'H') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS AllHours ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        _sql.Append(" GROUP BY CostConsolidation.Element ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((CostConsolidation.Element) = '3') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS Tax ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        _sql.Append(" GROUP BY CostConsolidation.Element ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((CostConsolidation.Element) = '4') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS NIEes ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        _sql.Append(" GROUP BY CostConsolidation.Element ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((CostConsolidation.Element) = '5') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS NIErs ");
        _sql.Append(" ,(SELECT Sum(CostConsolidation.Amount) AS SumOfAmount ");
        _sql.Append(" FROM CostConsolidation ");
        _sql.Append(" GROUP BY CostConsolidation.Element ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,CostConsolidation.EmpCode ");
        _sql.Append(" HAVING (((CostConsolidation.Element) = '6') ");
        _sql.Append(" AND (iif(IsNull(CostConsolidation.CostCentre), 0, CostConsolidation.CostCentre) = iif(IsNull(CostCentres.MyKey), 0, CostCentres.MyKey)) ");
        _sql.Append(" AND ((CostConsolidation.EmpCode) = Employees.EmployeeNo))) AS NET ");
        _sql.Append(" ,CompanyDepartments.DepartmentName ");
        // All joins are LEFT joins from CostConsolidation, so an amount whose employee, cost
        // centre or department is missing still produces a row with nulls in those columns.
        _sql.Append(" FROM (((CostConsolidation LEFT JOIN Employees ON CostConsolidation.EmpCode = Employees.EmployeeNo ");
        _sql.Append(" ) LEFT JOIN CostCentres ON CostConsolidation.CostCentre = CostCentres.MyKey ");
        _sql.Append(" ) LEFT JOIN CostNominals ON (CostConsolidation.Nominal = CostNominals.Nominal) ");
        _sql.Append(" AND (CostConsolidation.CostCentre = CostNominals.CostCentre)) ");
        _sql.Append(" LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ");
        // Must sit after the joins and before GROUP BY; it adds either nothing or a complete
        // "WHERE ..." clause, and the previous fragment ends with a space so the keywords stay
        // apart.
        _sql.Append(customWhere);
        // Groups on every non-aggregated selected column, including MyKey used inside the IIf, so
        // each employee and cost centre pair collapses to one row.
        _sql.Append(" GROUP BY CostConsolidation.EmpCode ");
        _sql.Append(" ,CostConsolidation.CostCentre ");
        _sql.Append(" ,Employees.EmployeeCode ");
        _sql.Append(" ,Employees.EmployeeNo ");
        _sql.Append(" ,Employees.Surname ");
        _sql.Append(" ,Employees.Forename1 ");
        _sql.Append(" ,Employees.Forename2 ");
        _sql.Append(" ,Employees.AccessLevel ");
        _sql.Append(" ,CostCentres.CostCentreName ");
        _sql.Append(" ,CostCentres.MyKey ");
        _sql.Append(" ,CompanyDepartments.DepartmentName ");
        // The final order is cost centre name then employee code, as written in this query.
        _sql.Append(" ORDER BY CostCentres.CostCentreName ");
        _sql.Append(" ,Employees.EmployeeCode   ");
		
		return _sql.ToString();	
            }
        }

        protected  string customWhere
        {
            get
            {
                // The builder is passed into each helper together with the text gathered so far,
                // and each helper's returned fragment is appended in turn.
                StringBuilder _sql = new StringBuilder();


                _sql.Append(GetAccessLevelSQL(_sql));
                _sql.Append(GetEmployeeSelectionSQL(_sql));

                // The additional selection filter is added only for the HQPlus and HQPlusLite
                // payroll products.
                if (Options.PayrollProduct == Product.HQPlus || Options.PayrollProduct == Product.HQPlusLite)
                {
                    _sql.Append(GetAdditionalSelectionSQL(_sql));
                }
                // When no helper produced any text, an empty string is returned so the query gets
                // no WHERE at all; otherwise the combined text follows "WHERE ".
                if (_sql.Length > 0)
                {
                    return "WHERE " + _sql;
                }
                
                return "";
            }
        }

        public override bool PerformPreProcessing()
        {
            // This object is created outside the try, so an exception thrown while constructing it
            // propagates instead of returning false.
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            try
            {
                // Pages are loaded first, then 60 percent progress is reported. Any exception from
                // either step is caught and turns into a false result, with the exception itself
                // discarded.
                LoadReportPages();
                ReportPercentageCompleted(60);

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
