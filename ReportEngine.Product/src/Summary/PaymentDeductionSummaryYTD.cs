/*
 * Builds a report of payment and deduction values for the period and to date, optionally narrowed
 * to one adjustment the operator picks. PrepareReport first shows a prompt that lists the
 * adjustments found for the period and stores the choice in EnteredAdjustment. Only then does it
 * hand over to the base preparation. SqlWhere reads that field to restrict rows by adjustment
 * description, and PopulateReportParameters passes it to the report. Rows come from the admin
 * database through PayDedSQL, and every sort order groups them by each adjustment's display order
 * first.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class PaymentDeductionSummaryYTD : AbstractSummary
    {
        /// <summary>
        /// Holds the chosen adjustment description, or "ALL" when the prompt came back blank. It
        /// stays null when the prompt is skipped for a report pack print. Both null and "ALL" leave
        /// the description filter out of SqlWhere.
        /// </summary>
        private string EnteredAdjustment;

        #region Constructors and Destructor
       
        public PaymentDeductionSummaryYTD(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            :base(preRequisites, options, operatorId)
        { 
           //do nothing
        }

        #endregion

        #region Properties
        public override string ReportDescription
        {
            get
            {
                return "Payment Deduction Summary YTD";
            }
        }

        public override ReportType Type
        {
            get
            {
                return ReportType.Payroll;
            }
        }

        public override int ReportId
        {
            get
            {
                return 144;
            }
        }

        /// <summary>
        /// Returns false without calling base.PrepareReport when the operator cancels the prompt,
        /// so a cancelled run fetches no data.
        /// </summary>
        public override bool PrepareReport(string reportName)
        {
            // get the latest adjustments
            bool continueReport;

            // Has to run before base.PrepareReport, because EnteredAdjustment, which SqlWhere
            // reads, is only set here.
            continueReport = GetPromptedParametersFromForm();

            if (continueReport)
            {
                return base.PrepareReport(reportName);
            }
            else
            {
                return false;
            }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> sTatements = new List<SQLStatement>();

                try
                {
                    // The header rows and the payment/deduction rows both come from the admin
                    // database; only the second statement is built from PayDedSQL.
                    sTatements.Add(new SQLStatement(DBType.ADMIN, "HeaderDataSet", CompanySQL));
                    sTatements.Add(new SQLStatement(DBType.ADMIN, "PayDedDataSet", PayDedSQL, true));
                    return sTatements;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sTatements = null;
                }
            }
        }

        /// <summary>
        /// No WHERE or ORDER BY is written here. SqlWhere and GetSortOrder refer to
        /// EmployeeAdjustments, CompanyAdjustments, Employees and CompanyDepartments by these
        /// names, so those joins must stay in place. The INNER JOIN to EmployeePayments on both
        /// period and employee keeps only adjustment rows that have a payment row for the same
        /// period. The outer joins keep an adjustment row even when its employee, company
        /// adjustment or department is missing, leaving those columns null.
        /// </summary>
        public virtual string PayDedSQL
        {
            get
            {
                return " SELECT EmployeeAdjustments.PeriodNo, EmployeeAdjustments.CalculatedValue, EmployeeAdjustments.ValueToDate, EmployeeAdjustments.AdjustmentNo, " +
                       " EmployeeAdjustments.EmployeeNo, CompanyAdjustments.Description, CompanyAdjustments.DisplayOrder, Employees.EmployeeCode, Employees.Surname, " +
                       " Employees.Forename1, Employees.Forename2, Employees.ActiveStatus, Employees.AccessLevel, EmployeePayments.PayrollDate, " +
                       " EmployeePayments.DepartmentNo, CompanyDepartments.DepartmentName " +
                       " FROM ((((EmployeeAdjustments LEFT OUTER JOIN " +
                       " Employees ON EmployeeAdjustments.EmployeeNo = Employees.EmployeeNo) LEFT OUTER JOIN " +
                       " CompanyAdjustments ON EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo) INNER JOIN " +
                       " EmployeePayments ON EmployeeAdjustments.PeriodNo = EmployeePayments.PayrunPeriodNo AND " +
                       " EmployeeAdjustments.EmployeeNo = EmployeePayments.EmployeeNo) LEFT OUTER JOIN " +
                       " CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns false only when the prompt is cancelled and true otherwise. A report pack print
        /// skips the prompt altogether and returns true with EnteredAdjustment still null.
        /// </summary>
        private bool GetPromptedParametersFromForm()
        {
            if (!Options.IsReportPackPrint)
            {
                DatabaseAdmin db = new DatabaseAdmin(Options);
                List<string> availableAdjustments = new List<string>();

                // get all the adjustments for the periodno
                availableAdjustments = db.GetAdjustmentsThisPeriod(Options);
                DynamicParameters parameters = new DynamicParameters();

                ArrayList promptedValues = new ArrayList();
                // Copies each adjustment string into an ArrayList, which is the collection handed
                // to the prompt parameter as its list of values.
                for (int x = 0; x < availableAdjustments.Count; x++)
                {
                    promptedValues.Add(availableAdjustments[x].ToString());
                }

                // Only this one parameter is added, so after the dialog it is read back as
                // parameters[0].
                DynamicParameter param1 = new DynamicParameter("Adjustment", "Enter Payment/Deduction", "String", "", "ALL", "", "", true, true, promptedValues, true, true);
                parameters.Add(param1);

                using (ParameterPromptForm parameterPrompt = new ParameterPromptForm(parameters))
                {
                    DialogResult dResult = parameterPrompt.ShowDialog();

                    // A result other than OK or Cancel still falls through to return true and
                    // leaves EnteredAdjustment unchanged.
                    if (dResult == System.Windows.Forms.DialogResult.OK)
                    {
                        param1 = (DynamicParameter)parameters[0];

                        // A blank or whitespace-only entry is stored as "ALL", which SqlWhere
                        // treats as no description filter.
                        if (!string.IsNullOrWhiteSpace(param1.Value.ToString()))
                        {
                            EnteredAdjustment = Convert.ToString(param1.Value.ToString());
                        }
                        else
                        {
                            EnteredAdjustment = "ALL";
                        }

                        // After an OK, the filled parameter collection is kept on
                        // EarnieReportParameters.
                        EarnieReportParameters = parameters;
                    }
                    else if (dResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return false;
                    }

                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// EnteredAdjustment is null on a report pack print, so ALL is passed in that case.
        /// </summary>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // All five parameters are set in one SetParameters call; each name has to be one the
            // report definition declares.
            try
            {
                Microsoft.Reporting.WinForms.ReportParameter reportParameter1 = new Microsoft.Reporting.WinForms.ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter("WeekNo", WeekPeriodNo);
                Microsoft.Reporting.WinForms.ReportParameter reportParameter3 = new Microsoft.Reporting.WinForms.ReportParameter("MonthNo", MonthPeriodNo);
                Microsoft.Reporting.WinForms.ReportParameter reportParameter4 = new Microsoft.Reporting.WinForms.ReportParameter("Order", Options.Order.ToString());
                Microsoft.Reporting.WinForms.ReportParameter reportParameter5 = new Microsoft.Reporting.WinForms.ReportParameter("Adjustment", EnteredAdjustment ?? "ALL");
                report.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[] { reportParameter1, reportParameter2, reportParameter3, reportParameter4, reportParameter5 });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Always restricts rows to those where either the period value or the value to date is
        /// nonzero, joined to any base filter with AND. For example, a base filter "X" with
        /// EnteredAdjustment "Bonus" gives "X AND  (EmployeeAdjustments.CalculatedValue &lt;&gt; 0
        /// OR EmployeeAdjustments.ValueToDate &lt;&gt; 0)  AND
        /// CompanyAdjustments.Description='Bonus'".
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();

                sqlWhere.Append(base.SqlWhere);
                // When the base filter is empty no AND is added, so the result starts with the
                // nonzero condition.
                if (sqlWhere.Length > 0)
                {
                    sqlWhere.Append(" AND ");
                }

                sqlWhere.Append(" (EmployeeAdjustments.CalculatedValue <> 0 OR EmployeeAdjustments.ValueToDate <> 0) ");

                // Null, blank and "ALL" all skip the description match; any other value has to
                // equal a CompanyAdjustments.Description exactly.
                if (!string.IsNullOrWhiteSpace(EnteredAdjustment) && EnteredAdjustment != "ALL")
                {
                    // Single quotes are doubled, so a description such as Staff's Bonus becomes
                    // 'Staff''s Bonus' and stays one SQL string literal.
                    sqlWhere.Append(" AND CompanyAdjustments.Description='" + EnteredAdjustment.Replace("'", "''") + "'");
                }

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// Every order begins with CompanyAdjustments.DisplayOrder so the rows for one adjustment
        /// stay together. ByDep, ByDep2 and any order not listed all give the same
        /// department-then-employee-code ordering.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.ByEmpNo: return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.EmployeeCode ";
                case SortOrder.ByName: return " ORDER BY CompanyAdjustments.DisplayOrder, Employees.Surname, Employees.Forename1, Employees.EmployeeCode ";
                case SortOrder.ByDep: return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
                case SortOrder.ByDep2: return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
                default: return " ORDER BY CompanyAdjustments.DisplayOrder, CompanyDepartments.DepartmentName, Employees.EmployeeCode ";
            }
        }

        #endregion
    }
}
