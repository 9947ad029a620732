/*
 * Defines the monthly CIS remittance report on the multi-period report base. PerformPreProcessing
 * runs the base preprocessing first and then calls CreateREPOPayDedsTable with a P2 period string.
 * The report then reads a company row from the payroll database and remittance rows from the
 * reporting database. Those rows are filtered by the base where-clause plus a positive employee
 * number. The period caption combines the month and week ranges, and only the starting week number
 * is passed to the report as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class CISMonthlyRemittance : AbstractMulti
    {
        public CISMonthlyRemittance(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
             : base(preRequisites, options, operatorId)
        {
        }


        public override string ReportDescription
        {
            get { return "Monthly CIS Remittance"; }
        }


        public override string OverridePageName //Used to put specific name on PDFs etc
        {
            get { return EarnieReportDescription; }
        }

        /// <summary>
        /// Builds a caption such as "Month 3-6 &amp; Week 2" from the options. Each number is taken
        /// modulo 100, so only its last two decimal digits show: a MonthNo of 205 prints as 5. A
        /// range suffix is added only when the history end is greater than the start. The " &amp; "
        /// separator is added only when month text is already present.
        /// </summary>
        public override string OpenSpacePeriodString
        {
            get
            {
                var output = new StringBuilder();

                if (Options.MonthNo > 0)
                {
                    output.Append("Month " + (Options.MonthNo % 100));
                }
                if (Options.HistoryMonthTo > Options.MonthNo)
                {
                    output.Append("-" + (Options.HistoryMonthTo % 100));
                }

                if (Options.WeekNo > 0)
                {
                    if (output.Length > 0)
                    {
                        output.Append(" & ");
                    }
                    output.Append("Week " + (Options.WeekNo % 100));
                }
                if (Options.HistoryWeekTo > Options.WeekNo)
                {
                    output.Append("-" + (Options.HistoryWeekTo % 100));
                }

                return output.ToString();

            }
        }

        public override int ReportId
        {
            get { return 422; }
        }

        /// <summary>
        /// Only the starting week number is sent, as text. The report definition must declare a
        /// WeekFromNo parameter, or LocalReport.SetParameters throws.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var ParmFromWeek =  new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            report.SetParameters(new ReportParameter[]
				{
                    ParmFromWeek
				});
        }

        /// <summary>
        /// CompanyDataSet is filled from the payroll database and CISMonthlyRemittanceDataSet from
        /// the reporting database, using CISRemittanceSQL, which this class does not declare. These
        /// dataset names must match the ones the report definition binds to.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement> { new SQLStatement(DBType.PayrollOTE, "CompanyDataSet", CompanySQL),   //Company
                                                new SQLStatement(DBType.Reporting, "CISMonthlyRemittanceDataSet", CISRemittanceSQL, true), //ths table is a UNION

                };
            }
        }

        public override string CompanySQL
        {
            get
            {
                return "SELECT  Name, Address1, Address2, Address4, Address3, Address5, TaxEmployerRef, TaxDistrictNo, UniqueTaxRef, CurrentTaxYear FROM Company "
                ;
            }
        }

        /// <summary>
        /// Starts from the base filter and adds " AND " only when that text is not blank. An empty
        /// base therefore gives just " (EmployeePayments.EmployeeNo &gt; 0) " with no leading AND.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                //#PARAM musn't use exceptions,  same with sortorder
                var sqlWhere = new StringBuilder();
                sqlWhere.Append(base.SqlWhere);

                if (!string.IsNullOrWhiteSpace(sqlWhere.ToString()))
                {
                    sqlWhere.Append(" AND ");
                }
                //add additional where clauses here between the ANDs, remember spaces between words
                sqlWhere.Append(" (EmployeePayments.EmployeeNo > 0) ");

                return sqlWhere.ToString();
            }
        }

        /// <summary>
        /// The DatabaseAdmin is created up front but used only once base.PerformPreProcessing
        /// returns true. On success progress is set to 75 and true is returned. If building the
        /// table throws, a message box shows the exception text. After a base failure or an
        /// exception, progress is set to 57 and false is returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {

            var databaseAdmin = new DatabaseAdmin(this.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    string remString = GetPeriodString(PeriodStringType.P2);
                    databaseAdmin.CreateREPOPayDedsTable(Options, remString);
                    ReportPercentageCompleted(75);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            ReportPercentageCompleted(57);

            return false;
        }

    }
}
