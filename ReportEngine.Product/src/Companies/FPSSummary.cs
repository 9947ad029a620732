/*
 * Defines the FPS summary report (id 814). The constructor reads an FPS details object, a tax
 * year, and an FPS week and month from the dynamic parameters. PerformPreProcessing stages
 * repository employees and FPS report data from those values. Company details come from the Access
 * database and summary rows from the repository. PopulateReportParameters packs year and period
 * into single numeric codes and, from 2014, adds a late-reporting reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class FPSSummary : AbstractCompany
	{
        /// <summary>
        /// Starts as an empty details object but becomes whatever the FPSReportData lookup returns;
        /// PopulateReportParameters therefore checks it for null.
        /// </summary>
        private Common.ConvertedItems.FPSReportDetails _FPSReportData = new Common.ConvertedItems.FPSReportDetails();
        private int _TaxYear;
        private int _FPSWeek;
        private int _FPSMonth;
    	
		public FPSSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
			: base(preRequisites, options, operatorId)
		{
            if ((options.DynamicParameters != null))
            {
                _FPSReportData = options.DynamicParameters.GetParamValueObject<Common.ConvertedItems.FPSReportDetails>("FPSReportData");
                _TaxYear = options.DynamicParameters.GetParamValueInteger("TaxYear", 0);
                _FPSWeek = options.DynamicParameters.GetParamValueInteger("FPSWeek", 0);
                _FPSMonth = options.DynamicParameters.GetParamValueInteger("FPSMonth", 0);
        	}
		}

        public override string PublishFilePrefix
        {
            get { return Options.TaxYear + " " + OpenSpacePeriodString; }
        }

        public override string OpenSpacePeriodString
        {
            get
            {
                StringBuilder strB = new StringBuilder();
                // Builds the same week and month text as the detailed FPS report: week 7 and month
                // 2 give "Week 7 & Month 2".
                if (_FPSWeek > 0)
                    strB.Append("Week " + (_FPSWeek % 100));

                if (_FPSMonth > 0)
                {
                    if (strB.Length > 0)
                        strB.Append(" & ");
                    strB.Append("Month " + (_FPSMonth % 100));
                }
                return strB.ToString();
            }
        }

		public override string ReportDescription 
		{
			get {return "FPS Summary";}
		}

		public override int ReportId 
		{
			get {return 814;}
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {
                    new SQLStatement(Common.Enums.DBType.Access, "CompanyDataSet", CompanySQL),
                    new SQLStatement(Common.Enums.DBType.Repo, "FPSSummaryDataSet", FPSSQL)
                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return
                    "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }

        public override bool PerformPreProcessing()
        {

            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
           
            try
            {
                // As in the detailed report, this returns false when the repository database is
                // not created.
                if (CreateREPODatabase())
                {
                    dbAdmin.CreateREPOEmployees();
                    // Staging uses Options.MonthNo and Options.WeekNo rather than the FPSWeek and
                    // FPSMonth values.
                    dbAdmin.CreateFPSReportData(_FPSReportData, _TaxYear, Options.MonthNo, Options.WeekNo);
                    ReportPercentageCompleted(63);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // After the message box, this path reports 68% progress and returns false.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            // Packs year and week into one number: tax year 2015, week 7 gives 2015007.
            ReportParameter p2 = new ReportParameter("WeekNo", (_TaxYear * 1000 + _FPSWeek).ToString());
            // The extra 100 keeps month codes apart from week codes of the same year. Month 2 of
            // 2015 gives 2015102, while weeks up to 99 stay below 2015100.
            ReportParameter p3 = new ReportParameter("MonthNo", (_TaxYear * 1000 + 100 + _FPSMonth).ToString());
            // Late Payment Reason parameter only applicable from 2014 onwards
            if (Options.TaxYear >= 2014)
            {
                // Sends an empty reason when no FPS details object was supplied.
                ReportParameter p4 = new ReportParameter("LateReporting", (_FPSReportData != null) ? _FPSReportData.LateReason : "");
                report.SetParameters(new[] { p2, p3, p4 });
            } else
            {
                report.SetParameters(new[] { p2, p3 });    
            }
        }
	}
}
