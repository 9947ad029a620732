/*
 * Produces a variance report over a range of week and/or month payroll periods, after asking the
 * user for the maximum variance allowed. PrepareReport runs the prompt first. The prompt stores
 * the entered figure, and whether it was a percentage, in two fields, and only then does the base
 * preparation run. PopulateReportParameters later passes those fields to the local report,
 * together with the period bounds and the sort order. The payment rows come from
 * VarianceReportDataSQL, are filtered by SqlWhere (access level, employee selection and period
 * ranges) and are ordered by GetSortOrder, which lists each employee's latest period first.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Reflection;

using System.Text;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class Variance : AbstractMulti
    {
        #region Fields
        /// <summary>
        /// Maximum variance typed by the user. It keeps its constructor value of 0 on the
        /// report-pack path, and it becomes 0 when the entry does not parse as a decimal.
        /// </summary>
        private decimal VarianceValue;
        /// <summary>
        /// True when the entry contained a % sign. It is added to the report parameters as
        /// isPercent and passed to the local report as IsPercent.
        /// </summary>
        private bool isPercent;
        #endregion

        #region Constructor
        public Variance(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            VarianceValue = 0;
            isPercent = false;
        }
        #endregion

        #region Overrides  
        public override string ReportDescription
        {
            get { return "Variance Report"; }
        }
        public override int ReportId
        {
            get { return 419; } // for variance report
        }
        /// <summary>
        /// The &amp;&amp; short-circuits. If the prompt is cancelled, ParametersForm returns false
        /// and the base preparation never runs, so the report stops before any data work.
        /// </summary>
        public override bool PrepareReport(string reportName)
        {
            //we need to do a parameters form here so we can get the variance from 
            return ParametersForm() && base.PrepareReport(reportName);
        }
        /// <summary>
        /// Builds a caption from the tax year plus each set period range, keeping only the last two
        /// digits of each period number. Example: WeekNo 105, HistoryWeekTo 112 and MonthNo 0 give
        /// the tax year followed by " Week 5-12". When both week and month are set, the two parts
        /// are joined by " &amp;".
        /// </summary>
        public override string PublishFilePrefix
        {
            get
            {
                StringBuilder caption = new StringBuilder();
                caption.Append(Options.TaxYear);

                if (Options.WeekNo > 0)
                {
                    caption.Append(" Week " + Options.WeekNo % 100 + "-" + Options.HistoryWeekTo % 100);
                }

                if (Options.MonthNo > 0 && Options.WeekNo > 0)
                {
                    caption.Append(" &");
                }

                if (Options.MonthNo > 0)
                {
                    caption.Append(" Month " + Options.MonthNo % 100 + "-" + Options.HistoryMonthTo % 100);
                }

                return caption.ToString();
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Shows a one-field prompt for the variance unless the report is printed as part of a
        /// pack. In that case it returns true at once and leaves both fields untouched. It returns
        /// false only when the dialog is cancelled, and any exception is logged as critical and
        /// rethrown.
        /// </summary>
        private bool ParametersForm()
        {
            try
            {
                if (!Options.IsReportPackPrint)
                {
                    DynamicParameters dynamicParameters = new DynamicParameters();
                    // Declared with type "String" so that a % symbol can be typed along with the
                    // number.
                    DynamicParameter dynamicParameter = new DynamicParameter("Variance", "Enter the maximum variance permissable. If you want to enter a percentage user the % symbol after the number", "String", "", "0", null, null, false, true, null, true, true);
                    dynamicParameters.Add(dynamicParameter);
                    string tempString = "";
                    // Reset before each prompt so that an earlier percentage entry does not carry
                    // over.
                    isPercent = false;
                    using (ParameterPromptForm frm = new ParameterPromptForm(dynamicParameters))
                    {
                        DialogResult dialogResult = frm.ShowDialog();

                        if (dialogResult == DialogResult.OK)
                        {
                            dynamicParameter = (DynamicParameter)dynamicParameters[0];

                            tempString = dynamicParameter.Value.ToString();
                            // A % anywhere in the entry marks it as a percentage, and every % is
                            // removed before parsing. Example: "10%" sets isPercent and leaves
                            // "10".
                            if (tempString.Contains("%"))
                            {
                                isPercent = true;
                                tempString = tempString.Replace("%", "");
                            }
                            // TryParse writes its result straight into the field and writes 0 on
                            // failure, so an entry such as "abc" gives a variance of 0 without any
                            // error.
                            if (decimal.TryParse(tempString, out VarianceValue))
                            {
                                VarianceValue = Convert.ToDecimal(tempString);
                            }
                            // The prompt's parameter list becomes the report parameters, and an
                            // extra isPercent entry is added to it so the percentage flag travels
                            // with the entered value.
                            base.EarnieReportParameters = dynamicParameters;

                            DynamicParameter dynamic_IsPercent = new DynamicParameter("isPercent", "", isPercent, isPercent);
                            this.EarnieReportParameters.Add(dynamic_IsPercent);

                            return true;
                        }
                        else if (dialogResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }

                    // Reached only when the dialog closes with neither OK nor Cancel. Progress is
                    // then set to 57 and the report continues with the current field values.
                    base.ReportPercentageCompleted(57);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Critical, exc, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
        }
        /// <summary>
        /// Passes eight parameters: the variance and its percentage flag as strings ("True" or
        /// "False"), the detail level, the sort order, and the week and month bounds. The from
        /// bounds are WeekNo and MonthNo; the to bounds are HistoryWeekTo and HistoryMonthTo.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            Microsoft.Reporting.WinForms.ReportParameter detailLavelParameter = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
            Microsoft.Reporting.WinForms.ReportParameter orderParameter = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());

            Microsoft.Reporting.WinForms.ReportParameter weekTo = new Microsoft.Reporting.WinForms.ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            Microsoft.Reporting.WinForms.ReportParameter monTo = new Microsoft.Reporting.WinForms.ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());

            Microsoft.Reporting.WinForms.ReportParameter weekFrom = new Microsoft.Reporting.WinForms.ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            Microsoft.Reporting.WinForms.ReportParameter monFrom = new Microsoft.Reporting.WinForms.ReportParameter("MonthFromNo", Options.MonthNo.ToString());

            Microsoft.Reporting.WinForms.ReportParameter variance = new Microsoft.Reporting.WinForms.ReportParameter("Variance", VarianceValue.ToString());
            Microsoft.Reporting.WinForms.ReportParameter IsPercent = new Microsoft.Reporting.WinForms.ReportParameter("IsPercent", this.isPercent.ToString());

            report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[]{ variance, detailLavelParameter, orderParameter,
                                                    weekFrom, weekTo, monFrom, monTo, IsPercent});
        }
        /// <summary>
        /// VarianceDataSet holds the payment rows and MainDataSet holds the company details from
        /// CompanySQL; both are read from the MAIN database.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
               {
                   new SQLStatement(DBType.MAIN, "VarianceDataSet", VarianceReportDataSQL, true),
                   new SQLStatement(DBType.MAIN, "MainDataSet", CompanySQL)
               };
            }

        }
        /// <summary>
        /// Virtual, so a subclass can change the columns. The query has no WHERE or ORDER BY clause
        /// of its own.
        /// </summary>
        public virtual string VarianceReportDataSQL
        {
            get
            {
                StringBuilder extraSQL = new StringBuilder();

                extraSQL.Append(" SELECT EmployeePayments.PayrunPeriodNo");
                extraSQL.Append(" ,EmployeePayments.EmployerNITP");
                extraSQL.Append(" ,EmployeePayments.SSPPaidTP");
                extraSQL.Append(" ,EmployeePayments.TotalHoursTP");
                extraSQL.Append(" ,EmployeePayments.TotalHoursPayTP");
                extraSQL.Append(" ,EmployeePayments.SalaryPaidTP");
                extraSQL.Append(" ,EmployeePayments.SMPPaidTP");
                extraSQL.Append(" ,EmployeePayments.BeforeTaxAdditionsTP");
                extraSQL.Append(" ,EmployeePayments.BeforeTaxDeductionsTP");
                // BeforeTax is before-tax additions less before-tax deductions; AfterTax below is
                // built the same way.
                extraSQL.Append(" ,EmployeePayments.BeforeTaxAdditionsTP - EmployeePayments.BeforeTaxDeductionsTP AS BeforeTax");
                extraSQL.Append(" ,EmployeePayments.GrossTaxableTP");
                extraSQL.Append(" ,EmployeePayments.TaxPaidTP");
                extraSQL.Append(" ,EmployeePayments.EmployeeNITP");
                extraSQL.Append(" ,EmployeePayments.AfterTaxAdditionsTP");
                extraSQL.Append(" ,EmployeePayments.AfterTaxDeductionsTP");
                extraSQL.Append(" ,EmployeePayments.AfterTaxAdditionsTP - EmployeePayments.AfterTaxDeductionsTP AS AfterTax");
                extraSQL.Append(" ,EmployeePayments.NIAdjEmployee");
                extraSQL.Append(" ,EmployeePayments.NetPayTP");
                extraSQL.Append(" ,EmployeePayments.WeeklyPay");
                extraSQL.Append(" ,EmployeePayments.SAPPaidTP");
                extraSQL.Append(" ,EmployeePayments.SPPPaidTP");
                extraSQL.Append(" ,EmployeePayments.ASPPPaidTP");
                extraSQL.Append(" ,EmployeePayments.EmployeeNo");
                extraSQL.Append(" ,EmployeePayments.DepartmentNo");
                extraSQL.Append(" ,Employees.EmployeeCode");
                extraSQL.Append(" ,Employees.Surname");
                extraSQL.Append(" ,Employees.Forename1");
                extraSQL.Append(" ,Employees.AccessLevel");
                extraSQL.Append(" ,CompanyDepartments.DepartmentName");
                // StatPay adds the SMP, SAP, SPP and ASPP amounts. SSP is returned as a separate
                // column and is not part of this sum.
                extraSQL.Append(" ,EmployeePayments.SMPPaidTP + EmployeePayments.SAPPaidTP + EmployeePayments.SPPPaidTP + EmployeePayments.ASPPPaidTP AS StatPay");
                // The inner join drops payment rows whose employee number has no Employees record.
                // The left join keeps rows whose department has no match, with a null
                // DepartmentName.
                extraSQL.Append(" FROM ((EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo");
                extraSQL.Append(" ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID)");

                return extraSQL.ToString();
            }
        }
        /// <summary>
        /// Joins the access-level and employee-selection text to the period condition with AND,
        /// adds the extra selection only for the CLIENT_MAN and MSSUPER products, and wraps the
        /// result in parentheses. The AND is added only when the first two pieces produced text, so
        /// the period condition can also stand on its own.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(GetAccessLevelSQL(sb));
                sb.Append(GetEmployeeSelectionSQL(sb));

                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                {
                    sb.Append(" AND ");
                }
                sb.Append(variancePeriodString(sb));

                if (Options.PayrollProduct == ReportEngine.Common.Enums.Product.CLIENT_MAN || Options.PayrollProduct == ReportEngine.Common.Enums.Product.MSSUPER)
                {
                    sb.Append(GetAdditionalSelectionSQL(sb));
                }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    return "(" + sb.ToString() + ")";
                }
                return "";
            }
        }

        /// <summary>
        /// Builds an OR of the week range and the month range, each inclusive at both ends. The
        /// week range is added when WeekNo is non-zero and the month range when HistoryMonthTo is
        /// non-zero. Example: WeekNo 1, HistoryWeekTo 4 and HistoryMonthTo 0 give a single test,
        /// PayrunPeriodNo &gt;= 1 and &lt;= 4, inside the outer brackets.
        /// </summary>
        private string variancePeriodString(StringBuilder builder)
        {
            string week = "(";
            if (this.Options.WeekNo != 0)
            {
                week += " (EmployeePayments.PayrunPeriodNo >= " + this.Options.WeekNo + " and EmployeePayments.PayrunPeriodNo <= " +
                    this.Options.HistoryWeekTo + ") ";
            }

            if (this.Options.HistoryMonthTo != 0)
            {
                // A length above 1 means more than the opening bracket is present, so the week
                // range was added and OR is needed before the month range.
                if (week.Length > 1)
                {
                    week += " OR ";
                }
                week += " (EmployeePayments.PayrunPeriodNo <= " + this.Options.HistoryMonthTo + " and EmployeePayments.PayrunPeriodNo >= " +
                    this.Options.MonthNo + ")";
            }
            week += ")";
            return week;
        }

        /// <summary>
        /// Every ordering ends with PayrunPeriodNo DESC, so each employee's periods appear newest
        /// first. Any order not listed falls back to the Department ordering.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.Employee: return " Order By Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo DESC  ";
                case SortOrder.Alphabetical: return " Order By Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo DESC ";
                case SortOrder.Department: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo DESC ";
                case SortOrder.DepartmentAlphabetical: return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1, EmployeePayments.PayrunPeriodNo DESC ";
                default: return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode, EmployeePayments.PayrunPeriodNo DESC ";
            }
        }
        #endregion

    }
}
