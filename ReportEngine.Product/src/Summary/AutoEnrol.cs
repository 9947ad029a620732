/*
 * Produces the auto-enrolment report from an AutoEnrolData object passed in through the options'
 * dynamic parameters. Preprocessing first runs the summary base steps, then has DatabaseAdmin
 * write that object into the REPO AutoEnrolReport table. The report then reads the company header
 * from the company database and its rows from that REPO table, ordered by adjustment type. Detail
 * level, order, week and month are passed in as report parameters.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Database;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Utilities;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public class AutoEnrol : AbstractSummary
    {
         # region Constructor

        /// <summary>
        /// An empty instance by default, so preprocessing has an object to pass when no dynamic
        /// parameters are supplied.
        /// </summary>
        private AutoEnrolData _AutoEnrolData = new AutoEnrolData();

        /// <summary>
        /// Used when we don't know the employee.
        /// </summary>
        /// <param name="preRequisites">Report prerequisites.</param>
        /// <param name="options">Report options.</param>
        /// <param name="operatorId">Operator id for authorisation.</param>
        public AutoEnrol(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // The "AutoEnrolData" parameter is read only when dynamic parameters exist; otherwise
            // the empty default is kept.
            if (options.DynamicParameters != null)
            {
                _AutoEnrolData = options.DynamicParameters.GetParamValueObject<AutoEnrolData>("AutoEnrolData");
            }

        }


        # endregion
        
        # region Overridden properties
        
        public override string PublishFilePrefix
        {
            // The empty prefix replaces the summary base's tax-year-and-period prefix.
            get { return ""; }
        }

        public override string ReportDescription
        {
            get { return "AutoEnrol"; }
        }

        public override int ReportId
        {
            get { return 825; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The two datasets come from two databases: the header from the company database
                // and the rows from the REPO table. That REPO table is filled during
                // PerformPreProcessing, so the row query depends on preprocessing having run.
                var statements = new List<SQLStatement>();
                statements.Add(new SQLStatement(DBType.COMPANY, "HeaderDataSet", CompanySQL));
                statements.Add(new SQLStatement(DBType.REPO, "AutoEnrolDataSet", AutoEnrolSQL));
                return statements;
            }
        }

        public override void PopulateReportParameters(LocalReport report)
        {
            try
            {
                // DetailLevel and Order are passed as the text of PreRequisites.DeptCoTotals and
                // Options.Order. Week and month come straight from the options rather than from
                // the base period properties.
                var paramDetailLevel = new ReportParameter("DetailLevel", PreRequisites.DeptCoTotals.ToString());
                var paramOrder = new ReportParameter("Order", Options.Order.ToString());
                var paramWeek = new ReportParameter("WeekNo", Options.WeekNo.ToString());
                var paramMonth = new ReportParameter("MonthNo", Options.MonthNo.ToString());

                report.SetParameters(new ReportParameter[] { paramDetailLevel, paramOrder, paramWeek, paramMonth });
            }
            catch (Exception)
            {
                throw;
            }
        }
        # endregion

        # region Sql Statement Getters

        protected string AutoEnrolSQL
        {
            get
            {
                // Reads the table written by CreateAutoEnrolReportData. The text has no WHERE or
                // ORDER BY; the sort order is supplied separately by GetSortOrder.
                return " SELECT " +
                " EmployeeCode, " +
                " Forename, " +
                " Forename2, " +
                " Surname, " +
                " AutoEnrolDate, " +
                " DeferralDate, " +
                " AdjustmentType, " +
                " EmployeeNo, " +
                " WorkerStatus, " +
                " PriorWorkerStatus " +
                " FROM AutoEnrolReport ";
            }
        }

        #endregion

        #region Overrides of AbstractSummary

        public override string GetSortOrder()
        {
            // Starts with a space so the clause can follow other SQL text without running into its
            // last word.
            return " Order By AdjustmentType";
        }

        #endregion


        #region PreProcessing

        /// <summary>
        /// The Preprocessing that needs to be done for this report
        /// </summary>
        /// <returns></returns>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);

            // The auto-enrolment rows are written only after the summary base preprocessing has
            // built the REPO departments, employees, cost centres and payment table.
            if (base.PerformPreProcessing())
            {
                try
                {
                    // Writes the AutoEnrolData object into the REPO AutoEnrolReport table that
                    // AutoEnrolSQL reads. A failure is passed to ShowPreprocessingErrorMessage and
                    // the method returns false.
                    dbAdmin.CreateAutoEnrolReportData(_AutoEnrolData);

                    return true;
                }
                catch (Exception e)
                {
                    ShowPreprocessingErrorMessage(e);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
    }

    # endregion
}
