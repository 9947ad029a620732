/*
 * Defines the multi-period CIS remittance report on the multi-period report base. Before it runs,
 * PerformPreProcessing lets the base class prepare first and then calls CreateREPOPayDedsTable
 * with a P2 period string. Company details come from the payroll database and remittance rows from
 * the reporting database. Those rows are filtered by the base where-clause plus a positive
 * employee number. Every sort order ends with the payrun period number, so each employee's periods
 * are listed in sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class CISMultiRemittance : AbstractMulti
    {
        public CISMultiRemittance(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
             : base(preRequisites, options, operatorId)
        {
        }


        public override string ReportDescription
        {
            get { return "Multi Period CIS Remittance"; }
        }


        public override string OverridePageName //Used to put specific name on PDFs etc
        {
            get { return EarnieReportDescription; }
        }

        /// <summary>
        /// Builds a caption such as "Month 3-6 &amp; Week 2". Every number is reduced modulo 100,
        /// so a WeekNo of 152 shows as 52. A "-n" range end is added only when the history end
        /// exceeds the start. " &amp; " joins the week part only when month text already exists.
        /// </summary>
        public override string OpenSpacePeriodString
        {
            get
            {
                var output = new StringBuilder();

                if (Options.MonthNo > 0)
                {
                    output.Append("Month " + (Options.MonthNo % 100));
                }
                if (Options.HistoryMonthTo > Options.MonthNo)
                {
                    output.Append("-" + (Options.HistoryMonthTo % 100));
                }

                if (Options.WeekNo > 0)
                {
                    if (output.Length > 0)
                    {
                        output.Append(" & ");
                    }
                    output.Append("Week " + (Options.WeekNo % 100));
                }
                if (Options.HistoryWeekTo > Options.WeekNo)
                {
                    output.Append("-" + (Options.HistoryWeekTo % 100));
                }

                return output.ToString();

            }
        }

        public override int ReportId
        {
            get { return 407; }
        }

        /// <summary>
        /// Company details fill CompanyDataSet from the payroll database. The remittance rows from
        /// CISRemittanceSQL, which this class does not declare, fill CISMultiRemittance from the
        /// reporting database. These names must match the datasets in the report definition.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "CompanyDataSet", CompanySQL),   //Company
                                                new SQLStatement(DBType.Reporting, "CISMultiRemittance", CISRemittanceSQL, true), //ths table is a UNION

                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear FROM Company "
                ;
            }
        }

        /// <summary>
        /// Appends the employee-number test to the base filter, adding " AND " only when the base
        /// text is not blank. A blank base gives the employee test alone.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                //#PARAM musn't use exceptions,  same with sortorder
                var sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
                //add additional where clauses here between the ANDs, remember spaces between words
                sqlWhere.Append(" (EmployeePayments.EmployeeNo > 0) ");

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// The plain and _Departmental variant of each order map to the same clause. Each clause
        /// ends with EmployeePayments.PayrunPeriodNo, so one employee's periods stay together and
        /// in period order. Any other value, including an order not listed, falls back to employee
        /// number and then period.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                case SortOrder.EmployeeCode_Departmental:
                    return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.EmployeeName:    
                case SortOrder.EmployeeName_Departmental:
                    return " Order By Employees.Surname, Employees.Forename1, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreCode:
                case SortOrder.CostCentreCode_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo";
                case SortOrder.CostCentreName:
                case SortOrder.CostCentreName_Departmental:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo";
                default: //employee no within dept
                    return " Order By Employees.EmployeeNo, EmployeePayments.PayrunPeriodNo";
            }
        }

        /// <summary>
        /// Unlike the monthly remittance, success returns true without setting a progress
        /// percentage. A base failure, or an exception while building the table, sets progress to
        /// 57 and returns false. Only the exception case shows a message box.
        /// </summary>
        public override bool PerformPreProcessing()
        {

            var databaseAdmin = new DatabaseAdmin(this.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    string remString = GetPeriodString(PeriodStringType.P2);
                    databaseAdmin.CreateREPOPayDedsTable(Options, remString);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(57);

            return false;
        }




    }
}
