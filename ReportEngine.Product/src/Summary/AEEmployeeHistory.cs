/*
 * Lists one employee's assessment history rows for one tax year, drawn from EmployeeAEInfo joined
 * to Employees, under a company header. The employee number, tax year and a title arrive as
 * dynamic parameters in the constructor. SqlWhere turns the first two into numbers for the filter,
 * PopulateReportParameters passes them as text, and the title names the published file. No data is
 * prepared before the queries run.
 */
using System;
using System.Windows;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
	public class AEEmployeeHistory : AbstractSummary
	{
		/// <summary>
		/// All three stay empty when no dynamic parameters are given, which makes SqlWhere filter
		/// on employee 0 and tax year 0.
		/// </summary>
		private string _EmployeeID = "";
		private string _TaxYear = "";
		private string _title = "";

		public AEEmployeeHistory(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
		{
			if (options.DynamicParameters != null)
			{
				_EmployeeID = options.DynamicParameters.GetParamValueString("EmployeeNo", "");
				_TaxYear = options.DynamicParameters.GetParamValueString("TaxYear", "");
				_title = options.DynamicParameters.GetParamValueString("Title", "");
			}
		}

		public override String ReportDescription
		{
			get { return "AE Employee History"; }
		}

		public override int ReportId
		{
			get { return 822; }
		}

        public override string PublishFileNameCustomisation
        {
            // The published file name is the title plus a fixed suffix, e.g. title ABC gives "ABC
            // - Employee AE History", with no prefix.
            get { return GetOpenSpaceName; }
        }

        public override string PublishFilePrefix
        {
            get { return ""; }
        }

        public string GetOpenSpaceName
        {
            get { return _title + " - Employee AE History"; }
        }

        /// <summary>
        /// The inner join drops history rows that have no matching employee.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.RDB, "HeaderDataSet", CompanySQL),
                               new SQLStatement(DBType.RDB, "AeHistoryDataSet", EmpAEHistorySQL, true)
                           };
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
			try
			{
				// DetailLevel comes from the prerequisites' DeptCoTotals setting; parameters are
				// matched by name, so their order in the array does not matter.
				var P1 = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
				var P2 = new ReportParameter("TaxYear", _TaxYear);
				var P3 = new ReportParameter("EmployeeNo", _EmployeeID);

				report.SetParameters(new[] { P2, P3, P1 });
			}
			catch (Exception)
			{
				throw;
			}
        }

        /// <summary>
        /// Succeeds exactly when the base step does; on failure, progress is set to 75 and false is
        /// returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            var dba = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    return true;
                }
                catch (System.Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                    return false;
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }

        public virtual string EmpAEHistorySQL
        {
			get
			{
				return "SELECT EmployeeAEInfo.EmployeeNo, EmployeeAEInfo.PayrunPeriodNo, EmployeeAEInfo.TPWorkerStatus, EmployeeAEInfo.TPAssessmentIndicator, EmployeeAEInfo.TPAEDate, EmployeeAEInfo.TPDeferralDate, EmployeeAEInfo.TPMemberOfQS, Employees.Forename1, Employees.Forename2, Employees.Surname, Employees.EmployeeCode FROM (EmployeeAEInfo INNER JOIN Employees ON EmployeeAEInfo.EmployeeNo = Employees.EmployeeNo) ";
			}
        }

        public override string SqlWhere
        {
            get
            {
				int employeeNo;
				int taxYear;
				int.TryParse(_EmployeeID, out employeeNo);
				int.TryParse(_TaxYear, out taxYear);

				// Non-numeric input parses to 0. The period bounds are built by text
				// concatenation, e.g. tax year 2023 keeps PayrunPeriodNo strictly between 2023000
				// and 2023999. Rows with TPAssessmentIndicator 0 are left out.
				return " Employees.EmployeeNo = " + employeeNo + " AND " +
					   " EmployeeAEInfo.PayrunPeriodNo > " + taxYear + "000 AND " +
					   " EmployeeAEInfo.PayrunPeriodNo < " + taxYear + "999 AND " +
					   " (EmployeeAEInfo.TPAssessmentIndicator <> 0) ";
			}
        }

		public override string GetSortOrder()
		{
			return "";
		}
	}
}
