/*
 * Produces the NatWest Autopay credit report from repository tables that its own pre-processing
 * rebuilds. PerformPreProcessing first runs the base steps and then asks whether employee names
 * should appear, unless a report pack is being printed. It then recreates departments, employees,
 * banks, employee banks, payments and pay deductions in the repository. The answer is kept in
 * _ShowNames and passed to the report as ShowNames beside the bank date, so the prompt has to run
 * before PopulateReportParameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Forms;
using System.Windows.Forms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Credits
{
    public class NatWestAutopayPage2 : AbstractCredits
    {
        /// <summary>
        /// Holds "YES" or "NO". It keeps its current value, initially "YES", when the prompt is
        /// skipped for a report pack or closed with a result other than OK or Cancel.
        /// </summary>
        private string _ShowNames = "YES";

        public NatWestAutopayPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Nat West Autopay"; }
        }

        public override int ReportId
        {
            get { return 303; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>{new SQLStatement(DBType.Repo, "NatWestAutoPayDataSet", NatWestAutoPaySQL, true)   
                                             ,new SQLStatement(DBType.Repo, "NatWestCalcDataSet", NatWestCalcSQL)};
            }
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(builder.ToString()))
                {
                    builder.Append(" AND ");

                }

                // A row qualifies on positive pay or on a negative adjustment attached to the bank
                // entry, and the OR is parenthesised so it stays one AND term. With WeekNo 12 and
                // MonthNo 3, the later lines read LastPaid <> 12 AND LastPaid <> 3 AND (LastPayRun
                // = 12 OR LastPayRun = 3).
                builder.Append(" (EmployeePayments.ActualPayTP > 0 OR EmployeeAdjustments.CalculatedValue < 0) AND Employees.ActiveStatus = 1");
                builder.Append(" AND EmployeePayments.PayMethod = '2' ");
                builder.Append(" AND EmployeeBanks.FromCompanyBankNo = " + _CompanyBankNo);
                builder.Append(" AND Employees.LastPayRun <> Employees.LastPaid ");
                builder.Append(" AND Employees.LastPaid <> " + Options.WeekNo + " AND Employees.LastPaid <> " + Options.MonthNo);
                builder.Append(" AND (Employees.LastPayRun =  " + Options.WeekNo + " OR Employees.LastPayRun = " + Options.MonthNo + ")");

                return builder.ToString();
            }
        }

        public override string GetSortOrder()
        {
            return " Order By Employees.EmployeeCode";
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter bankDate = new ReportParameter("BankDate", Options.BankDate.ToString());
            // The value set by the prompt reaches the report here, next to the bank date.
            ReportParameter showNames = new ReportParameter("ShowNames", _ShowNames.ToString());
            report.SetParameters(new ReportParameter[] { bankDate, showNames });
        }

        /// <summary>
        /// Returns false only when the dialog is cancelled, which stops pre-processing, and
        /// report-pack printing skips the dialog and returns true. Any answer other than NO turns
        /// names on. The prompted set is stored in EarnieReportParameters only after OK.
        /// </summary>
        private bool GetPromptedParametersFromForm()
        {
            if (Options.IsReportPackPrint == false)
            {
                DynamicParameters parameters = new DynamicParameters();

                string name = "Show Employee names on the report ?";
                string desc = "Enter NO to stop employee names appearing on the report.";
                string defaultSetting = "YES";

                ArrayList values = new ArrayList();
                values.Add(defaultSetting);
                values.Add("NO");

                DynamicParameter param = new DynamicParameter(name, desc, "String", "", defaultSetting, "", "", true, false, values, true, true);

                parameters.Add(param);

                using (ParameterPromptForm form = new ParameterPromptForm(parameters))
                {
                    DialogResult result = form.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        param = (DynamicParameter)parameters[0];
                        if (param.Value.ToString() == "NO")
                        {
                            _ShowNames = "NO";
                        }
                        else
                        {
                            _ShowNames = "YES";
                        }

                        this.EarnieReportParameters = parameters;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    return true;
                }
            }

            return true;
        }

        public override bool PerformPreProcessing()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // The additional selection SQL is built before base pre-processing runs and is passed
            // unchanged to CreateREPOPaymentTable.
            builder.Append(GetAdditionalSelectionSQL(builder));

            string additional = builder.ToString();


            DatabaseAdmin administrator = new DatabaseAdmin(this.Options);

            // If base pre-processing fails, nothing is rebuilt, progress is set to 70% and false
            // is returned.
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Ensure all the prompted parameters are correct before running

                    if (GetPromptedParametersFromForm())
                    {
                        // Tables are rebuilt in a fixed sequence: departments and employees, then
                        // Banks and employee banks, then payments and deductions. Progress is
                        // reported at 57, 63, 65 and 68 percent along the way.
                        administrator.CreateREPOCompanyDepartments();
                        administrator.CreateREPOEmployees();
                        ReportPercentageCompleted(57);

                        administrator.REPOEditor.CopyTableToRepo("Banks", "");
                        administrator.CreateREPOEmployeeBanks();
                        ReportPercentageCompleted(63);

                        string period = GetPeriodString(PeriodStringType.Both);
                        administrator.CreateREPOPaymentTable(Options, PreRequisites, period, additional);
                        ReportPercentageCompleted(65);

                        // The payments table and the deductions both use the period string for
                        // both weekly and monthly.
                        period = GetPeriodString(PeriodStringType.Both);
                        administrator.CreateREPOPayDedsTable(Options, period);
                        ReportPercentageCompleted(68);

                        return true;
                    }
                    else
                    {
                        // A cancelled prompt returns false at once, without the 70% progress
                        // update.
                        return false;
                    }

                }
                catch (Exception exception)
                {
                    // Any exception from the prompt or the table builds is shown in a message box
                    // and not rethrown. Control then falls through to the 70% update and a false
                    // result.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + exception.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(70);
            return false;
        }
    }
}
