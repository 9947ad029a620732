/*
 * Builds the faster payments report. The constructor reads the payment rows, two title strings and
 * an audit flag from the dynamic parameters. PerformPreProcessing writes the rows into a newly
 * created REPO database through DatabaseAdmin, and the REPO statement reads the FasterPayments
 * table back next to the company header. The titles and the audit flag reach the rendered report
 * as parameters.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;


#endregion

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class FasterPayments : AbstractCompany 
    {

        private FasterPaymentsReportDetails _FasterPaymentReportData = new FasterPaymentsReportDetails();
        /// <summary>
        /// Without dynamic parameters these keep their initial values, audit off and both titles
        /// empty, so the report receives "False", "" and "".
        /// </summary>
        private bool _IsAudit;
        private string _Title2 = "";
        private string _Title3 = "";

        #region Constructor

        public FasterPayments(ReportPrerequisites prerequisites, ReportOptions options, int operatorId): base(prerequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                // Each lookup passes its own fallback, so a missing Title2, Title3 or IsAudit
                // gives "", "" or false. The row data is taken as returned, with no fallback.
                _FasterPaymentReportData = options.DynamicParameters.GetParamValueObject<FasterPaymentsReportDetails>("FasterPaymentsReportData");
                _Title2 = options.DynamicParameters.GetParamValueString("Title2","");
                _Title3 = options.DynamicParameters.GetParamValueString("Title3", "");
                _IsAudit = options.DynamicParameters.GetParamValueBool("IsAudit", false);
            }
        }

        #endregion


        #region Abstract Member Overrides

        public override string ReportDescription
        {
            get
            {
                return "Faster Payments";
            }

        }

        public override string OverridePageName
        {
            get
            {
                return "Faster Payments";
            }
        }


        public override int ReportId
        {
            get { return 844; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "CompanyDataSet", CompanySQL),
                               new SQLStatement(DBType.REPO, "FasterPayments", FasterPaymentsSQL)
                           };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }

        /// <summary>
        /// Reads the payment rows from the FasterPayments table in the REPO database, including
        /// AccountChanged and DateSubmitted. It applies no filter or ordering.
        /// </summary>
        private string FasterPaymentsSQL 
        {
            get
            {
                return "SELECT PayFrequency, EmployeeCode, EmployeeName, SortCode, AccountNumber, SourceAccount, AccountChanged, Amount, DateSubmitted FROM FasterPayments";
            }
        }

        /// <summary>
        /// Succeeds only when CreateREPODatabase returns true and both DatabaseAdmin steps finish;
        /// that path reports 63 percent. A failed creation, or any exception, reports 68 percent
        /// and returns false. The exception is shown in a modal error box and is not rethrown.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            try 
            {
                if (CreateREPODatabase())
                {
                    DatabaseAdmin DBAdmin = new DatabaseAdmin(Options);
                    DBAdmin.CreateREPOEmployees();
                    DBAdmin.CreateFasterPaymentsReportData(_FasterPaymentReportData);
                    ReportPercentageCompleted(63);
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }
            
        #endregion

        /// <summary>
        /// Report parameters are strings, so the flag goes through bool.ToString and arrives as
        /// "True" or "False".
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            report.SetParameters(new ReportParameter[]
            {
                new ReportParameter("Title2", _Title2),
                new ReportParameter("Title3", _Title3),
                new ReportParameter("IsAudit", _IsAudit.ToString())
            });
        }


    }
}
