/*
 * Serves as the base for DEO summary reports, which run through the advanced report engine.
 * PrepareAdvancedReport loads margins and builds the engine from the report file, the WHERE clause
 * and the sort order. PrintAdvancedReport then prints through that engine, so prepare has to run
 * first. Additional pages come from the report factory.
 */
using System;
using Microsoft.Reporting.WinForms;
using System.IO;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.DEOSummary
{
    public abstract class AbstractDEOSummary : AbstractReport
    {
        #region Constructors

        public AbstractDEOSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override string ReportDescription
        {
            get { return ReportDescriptionOverride; }
        }

        public override ReportType Type
        {
            get { return ReportType.DEOSummary; }
        }

        public virtual string CompanySQL
        {
            get
            {
                return "SELECT  Name, IROSID, TaxDistrictNo, TaxEmployerRef, CompanyNo, PreferencesString, ReportOptionsString, CMSEmpRef FROM Company";
            }
        }

        #endregion

        #region Methods

        public override bool PrepareAdvancedReport(string reportName)
        {
            // A name ending in .rdlx, in any letter case, is swapped for the same path with an "e"
            // appended when that file exists. For Summary.rdlx the code checks for Summary.rdlxe
            // and keeps Summary.rdlx if that file is absent.
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                string checkReportName = reportName + "e";
                if (File.Exists(checkReportName))
                {
                    reportName = checkReportName;
                }
            }

            // Margins are loaded before the engine is built. The method always returns true, so
            // failures surface only as exceptions.
            LoadMargins();
            AdvancedReportEngine = new global::AdvancedReportEngine.Engine(this, reportName, SqlWhere, GetSortOrder(), null);
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");

            return true;
        }

        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        }

        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        #endregion
    }
}
