/*
 * Builds a summary report of each employee's pay elements, with a second dataset of hours-paid
 * rates. Both queries run against the user database. PerformPreProcessing fills tables there that
 * ElementsSQL joins to, such as CompanyAdjustments, but only after the base preprocessing
 * succeeds. RatesSQL reaches into the company database file for rate narratives. GetSortOrder maps
 * the chosen sort option to an employee code or name ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Properties;

namespace ReportEngine.Product.ReportClasses.Summary
{
    class JALVIFENEmployeeElements : AbstractSummary
    {
        public JALVIFENEmployeeElements(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        public override int ReportId
        {
            get { return 841; }
        }

        public override string ReportDescription
        {
            get { return "Northwind HR Employee Elements"; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Both statements read the user database, where PerformPreProcessing copies the
                // adjustments and company elements that ElementsSQL joins to.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.User, "EmployeeElementsDataSet", ElementsSQL, true),
                    new SQLStatement(DBType.User, "RatesDataSet", RatesSQL)
               };
            }
        }

        protected virtual string ElementsSQL
        {
            // The text has no WHERE or ORDER BY. The left outer joins keep every payment row for
            // an employee even when no adjustment matches, leaving Description and CalculatedValue
            // null for that row.
            get { return " SELECT        Employees.EmployeeCode, CompanyAdjustments.Description, EmployeeAdjustments.CalculatedValue, EmployeePayments.EmployeeNo, "
                + " EmployeePayments.SSPPaidTP, EmployeePayments.SMPPaidTP, EmployeePayments.StudentLoanTP, EmployeePayments.SAPPaidTP, "
                + " EmployeePayments.SPPPaidTP, EmployeePayments.ASPPPaidTP, CompanyAdjustments.AdjustmentNo,  "
                + " EmployeePayments.TotalHoursPayTP, EmployeePayments.BeforeTaxAdditionsTP, EmployeePayments.AfterTaxAdditionsTP, "
                + " EmployeePayments.BeforeTaxDeductionsTP, EmployeePayments.AfterTaxDeductionsTP "
                + " FROM            ((((EmployeePayments INNER JOIN "
                + " Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN "
                + " EmployeeAdjustments ON EmployeePayments.PayrunPeriodNo = EmployeeAdjustments.PeriodNo AND "
                + " EmployeePayments.EmployeeNo = EmployeeAdjustments.EmployeeNo) LEFT OUTER JOIN "
                + " CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) LEFT OUTER JOIN "
                + " CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) "; }
        }

        protected virtual string RatesSQL
        {
            // The company rate tables use the Jet [;database=path] prefix, so this user-database
            // query reads them from the file at Options.CompanyDBPath. The WHERE test also drops
            // rows whose EmployeeHoursPaid columns are null from the left join, because a
            // comparison with null is never true. Rows come out highest RateNo first.
            get { return " SELECT        CompanyRateFactorNarratives.Narrative, EmployeeHoursPaid.RatePaid, EmployeeHoursPaid.HoursWorked, EmployeeHoursPaid.FactorValue, "
                + " EmployeePayments.EmployeeNo, EmployeePayments.PayrunPeriodNo "
                + " FROM            ((EmployeePayments LEFT OUTER JOIN "
                + " EmployeeHoursPaid ON EmployeePayments.PayrunPeriodNo = EmployeeHoursPaid.PeriodNo AND "
                + " EmployeePayments.EmployeeNo = EmployeeHoursPaid.EmployeeNo) LEFT OUTER JOIN "
                + " ([;database=" + Options.CompanyDBPath+ "].CompanyRates LEFT OUTER JOIN "
                + " [;database=" + Options.CompanyDBPath + "].CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) "
                + " ON EmployeeHoursPaid.RateNo = CompanyRates.RateNo) "
                + " WHERE RatePaid <> 0 AND HoursWorked <> 0 And FactorValue <> 0 "
                + " ORDER BY CompanyRates.RateNo DESC "; }
        }

        public override string GetSortOrder()
        {
            // The employee-number variants and any unlisted option all sort by EmployeeCode; for
            // example Work_Address__Employee_Number gives the default clause. The three name
            // options sort by surname, then first forename.
            switch (Options.Order)
            {
                case SortOrder.Employee_Number:
                case SortOrder.Department__Employee_Number:
                case SortOrder.Cost_Centre__Employee_Number:
                case SortOrder.Home_Address__Employee_Number:
                case SortOrder.Work_Address__Employee_Number:
                    return " Order By Employees.EmployeeCode";

                case SortOrder.Employee_Name:
                case SortOrder.Department__Employee_Name:
                case SortOrder.Cost_Centre__Employee_Name:
                    return " Order By Employees.Surname,Employees.Forename1";

                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        public override bool PerformPreProcessing()
        {
            // create additional SQL where for data extract
            var sqlWhere = new StringBuilder();
            sqlWhere.Append(GetAdditionalSelectionSQL(sqlWhere));

            var dbAdmin = new DatabaseAdmin(Options);

            // Nothing is copied unless the base preprocessing succeeds; otherwise the method
            // returns false at once.
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Each database step gets its own kind of period string: the adjustments copy
                    // uses the EmployeeAdjustments kind and the hours-paid table uses UpToEnd.
                    var strPayperiodType = GetPeriodString(PeriodStringType.EmployeeAdjustments);
                    //Copy the EmployeeAdjustments which extends the existing EmployeeAdjustments with only the Element and Employee (no Payslip) details
                    dbAdmin.CopyEmployeeAdjustments(strPayperiodType);

                    // Populate User DB CompanyAdjustments from Payroll DB
                    dbAdmin.PopulateCompanyAdjustmentTable();

                    strPayperiodType = GetPeriodString(PeriodStringType.UpToEnd);
                    dbAdmin.CreateREPOEmployeeHoursPaidTable(Options, strPayperiodType);
                    
                    ReportPercentageCompleted(75);
                    return (true);
                }
                catch (Exception ex)
                {
                    // Any exception from the three database steps is shown and the method returns
                    // false; this method does not undo steps that already completed.
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            return false;
        }
        
    }
}
