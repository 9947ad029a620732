/*
 * Lists active employees who started on or before an end date, for a length-of-service report.
 * PrepareReport first gets that date, either from a prompt dialog or, in report-pack printing,
 * from the bureau work period end, and stores it in EnteredEndDate. SqlWhere then filters on it
 * and PopulateReportParameters passes it to the report. Preprocessing builds the department,
 * employee and extra-data tables through DatabaseAdmin before the queries run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Forms;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using SortOrder = ReportEngine.Common.Enums.SortOrder;

namespace ReportEngine.Product.ReportClasses.Others
{
    public class LengthOfService : AbstractOther
    {
        /// <summary>
        /// Default end date, kept when the prompt closes with neither OK nor Cancel; the prompt or
        /// the bureau date otherwise replaces it.
        /// </summary>
        private DateTime EnteredEndDate = new DateTime(2010, 04, 05);

        public LengthOfService(ReportPrerequisites preRequisites, ReportOptions options, Int32 operatorId)
            : base(preRequisites, options, operatorId) { }

        public override string ReportDescription
        {
            get { return "Length Of Service"; }
        }

        public override Int32 ReportId
        {
            get { return 714; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> sqlStatements = new List<SQLStatement>();
                try
                {
                    // Company details fill the header; the employee details statement carries the
                    // extra true flag.
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "HeaderDataSet", CompanySQL));
                    sqlStatements.Add(new SQLStatement(Common.Enums.DBType.Live, "EmployeesDataSet", EmployeeDetailsSQL, true));

                    return sqlStatements;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlStatements = null;
                }
            }
        }

        public override string GetSortOrder()
        {
            switch (Options.Order)
            {
                case SortOrder.EmployeeCode:
                // Department and cost-centre orders by code collapse to a plain employee-code
                // sort, since this report's ORDER BY names only Employees columns.
                case SortOrder.DepartmentThenEmployeeCode:
                case SortOrder.CostCentreThenEmployeeCode:
                     return " Order By Employees.EmployeeCode";
                case SortOrder.LengthOfService:
                     // Sorting by StartDate puts the longest-serving employees first.
                     return " Order By StartDate ";
                case SortOrder.Surname:
                case SortOrder.DepartmentThenSurname:
                case SortOrder.CostCentreThenSurname:
                    return " Order By Employees.Surname,Employees.Forename1";
                default:
                    return " Order By Employees.EmployeeCode";
            }
        }

        public override bool PrepareReport(string reportName)
        {
            // The && stops at a cancelled prompt, so base.PrepareReport runs only once an end date
            // is settled.
            return GetPromptedParametersFromForm() && base.PrepareReport(reportName);
        }


        public override bool PerformPreProcessing()
        {
            //Need to use the sql in order to set the needed fields in the column lists before creating the files in use
            StringBuilder sb = new StringBuilder();
            // Output is discarded; the call is made only for the side effect described above.
            sb.Append(GetAdditionalSelectionSQL(sb));
            

            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);
            try
            {
                // Creates the department and employee tables, then two more employee data tables,
                // in this order; a failure in any one skips the rest.
                databaseAdmin.CreateREPOCompanyDepartments();
                databaseAdmin.CreateREPOEmployees();
                databaseAdmin.CreateREPOEmployees2();
                databaseAdmin.CreateREPOEmployeeExtraData();
                ReportPercentageCompleted(65);
                ReportPercentageCompleted(75);

                return true;
            }
            catch (Exception lengthException)
            {
                // An error is shown to the user and becomes a false result rather than an
                // exception.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + lengthException.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            ReportPercentageCompleted(75);
            return false;
        }

        private bool GetPromptedParametersFromForm()
        {
            // Report-pack printing skips the dialog and takes the bureau work-period end date
            // instead.
            if (!Options.IsReportPackPrint)
            {
                DynamicParameters parameters = new DynamicParameters();
                System.Collections.ArrayList sampleValues = new System.Collections.ArrayList();

                //Examples
                sampleValues.Add(DateTime.Now.ToString("dd/MM/yyyy"));
                // The date field is pre-filled with today in dd/MM/yyyy form, and today's date is
                // also offered as the sample value.
                DynamicParameter endDate = new DynamicParameter("End Date", "Enter date to", "DateTime", "", DateTime.Now.ToString("dd/MM/yyyy"),
                    "", "", false, false, sampleValues, true, true);
                ((System.Collections.ArrayList)(parameters)).Add(endDate);


                using (ParameterPromptForm prompt = new ParameterPromptForm(parameters))
                {
                    DialogResult result1 = prompt.ShowDialog();

                    if (result1 == DialogResult.OK)
                    {
                        endDate = parameters.GetParameterByName("End Date");
                        // The prompt value is converted with Convert.ToDateTime, so how a typed
                        // date is read depends on the current culture.
                        EnteredEndDate = Convert.ToDateTime(endDate.Value.ToString());
    
                        this.EarnieReportParameters = parameters;
                    }
                    else if (result1 == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            else
            {
                EnteredEndDate = Options.WorkPeriodEndDateForBureau;
                return true;
            }

            return true;
        }
        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // The date is sent as dd/MM/yyyy text, while SqlWhere uses yyyy-MM-dd; the two
                // formats serve different consumers.
                ReportParameter endDate = new ReportParameter("EndDate", EnteredEndDate.ToString("dd/MM/yyyy"));
                ReportParameter order = new ReportParameter("Order", Options.Order.ToString());

                report.SetParameters(new ReportParameter[] { endDate, order });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        
        public override string SqlWhere
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(base.SqlWhere);
                // " AND " is added only when the inherited filter has text.
                if (!string.IsNullOrWhiteSpace(sb.ToString())) sb.Append(" AND ");

                // The #...# delimiters are Access/Jet date-literal syntax. StartDate <= end date
                // keeps employees who started on the end date itself, and ActiveStatus = 1 keeps
                // only active employees.
                sb.Append(" Employees.ActiveStatus = 1 AND Employees.StartDate <= #" + EnteredEndDate.ToString("yyyy-MM-dd") + "# ");
                return sb.ToString();
            }
        }
    }
}
