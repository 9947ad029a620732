/*
 * Defines report 816, a per-employee summary of payslip email status built from a list the caller
 * passes in. The constructor reads a list of EmployeeEmailDetails from the "EmailReportData"
 * dynamic parameter. PerformPreProcessing runs the base preprocessing first and then passes the
 * list to DatabaseAdmin.CreateEmailPayslipsTable. The LOCAL query then reads the eMailPayslip
 * table back, alongside the REPO company dataset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class eMailPayslipsSummary : AbstractCompany
    {
        private List<EmployeeEmailDetails> _EmailPayslipsReportData;

        public eMailPayslipsSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {

            // Starts as an empty list, which stays in place when the options carry no dynamic
            // parameters.
            _EmailPayslipsReportData = new List<EmployeeEmailDetails>();
            if (options.DynamicParameters != null)
            {
                _EmailPayslipsReportData = options.DynamicParameters.GetParamValueObject<List<EmployeeEmailDetails>>("EmailReportData");
            }
        }

        #region Population
        public override string ReportDescription => "eMail Payslips Summary";
        public override int ReportId => 816;
       
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.REPO, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.LOCAL, "eMailPayslipsDataSet", eMailPayslipsSQL)
                };
            }
        }

        #endregion

        #region SQLStatements
        /// <summary>
        /// Returns each employee's code, name, status, address and the Send and Sent columns. No
        /// order is set.
        /// </summary>
        private string eMailPayslipsSQL => " SELECT EmpCode, Surname, Forename, Status, EmailAddress, Send, Sent FROM eMailPayslip ";
            
        #endregion

        /// <summary>
        /// Returns true only when base preprocessing succeeds and table creation throws nothing. A
        /// message box appears only for an exception caught here; if the base step returns false,
        /// the method sets progress to 75 and returns false without a message.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            
            var pHelper = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    pHelper.CreateEmailPayslipsTable(_EmailPayslipsReportData);
                    return true;
                }
                catch (Exception E)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + E.Message,
                        "Print Report Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }
      
    }

   
}
