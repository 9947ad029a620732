using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Data.OleDb;

using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    /// <summary>
    /// A report class for print the BACS Creation And Processed Dates
    /// </summary>
    public class BacsCreationAndProcessingDates : AbstractBACSSchedule
    {
        #region Constructors

        /// <summary>
        /// Constructor for Schedule
        /// </summary>
        /// <param name="options">ReportOptions Object</param>
        /// <param name="preRequisites">ReportPrerequisites Object</param>
        /// <param name="operatorId">Current Operator Id.</param>
        public BacsCreationAndProcessingDates(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the ReportType/
        /// </summary>
        /// <value>The Report Type.</value>
        public override ReportType Type
        {
            get { return ReportType.Schedule; }
        }

        /// <summary>
        /// Gets the report description.
        /// </summary>
        /// <value>The report description.</value>
        public override string ReportDescription
        {
            get { return "BACS Creation And Processed Dates"; }
        }

        /// <summary>
        /// Gets the Publish File Prefix.
        /// </summary>
        /// <value>The Publish File Prefix.</value>
        public override string PublishFilePrefix
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the ReportId.
        /// </summary>
        /// <value>The ReportId</value>
        public override int ReportId
        {
            get { return 907; }
        }

		/// <summary>
		/// Gets the report/Export file customisation.
		/// </summary>
		/// <value>The publish file customisation.</value>
        public override string PublishFileNameCustomisation
        {
            get { return ReportDescription; }
        }

        /// <summary>
        /// Gets the SQL statements for the report.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The dataset name "BacsDatesDataSet" must match the dataset name used in the
                // report definition.
                return new List<SQLStatement> { new SQLStatement(DBType.Jet, "BacsDatesDataSet", this.BacsDataSQL) };
            }
        }

        /// <summary>
        /// Populates the export report parameters.
        /// </summary>
        /// <param name="report">The local Report control.</param>
        public override void PopulateExportReportParameters(LocalReport report)
        { }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The Local Report Control.</param>
        public override void PopulateReportParameters(LocalReport report)
        {}


        /// <summary>
        /// SQL required to run the report Query.
        /// </summary>
        /// <value>The report SQL.</value>
        public string BacsDataSQL
        {
            get
            {
                StringBuilder sql = new StringBuilder();

                // PayrollCalendar and Company are joined as a cross product, so each calendar row
                // repeats once for every company row.
                sql.Append(" SELECT Company.CompanyNo ");
                sql.Append(" ,Company.Name");
                sql.Append(" ,PayrollCalendar.PayFrequency ");
                sql.Append(" ,PayrollCalendar.PayPeriod ");
                sql.Append(" ,PayrollCalendar.PayDate ");
                sql.Append(" ,PayrollCalendar.BACSCreationDate ");
                sql.Append(" ,PayrollCalendar.BACSProcessingDate ");

                sql.Append(" FROM PayrollCalendar ");
                sql.Append(" ,Company ");

                ////Where
                sql.Append(SqlWhere);

                ////Order by
                ////special sorting for the frequency field. 
                sql.Append(" ORDER BY IIf(PayrollCalendar.PayFrequency = 'M', 1,  ");
                sql.Append(" IIf(PayrollCalendar.PayFrequency = 'W', 2,  ");
                sql.Append(" IIf(PayrollCalendar.PayFrequency = '2', 3,  ");
                sql.Append(" IIf(PayrollCalendar.PayFrequency = '4', 4,  ");
                sql.Append(" IIf(PayrollCalendar.PayFrequency = 'Q', 5, 6))))) ");  //case 'M','W','2','4','Q','A'  6 ==  'A'
                sql.Append(" ,PayrollCalendar.PayPeriod ");

                return sql.ToString();
            }
        }

        /// <summary>
        /// Gets the SQL where string.
        /// </summary>
        /// <value>The SQL where string.</value>
        public override string SqlWhere
        {
            get
            {
                StringBuilder sqlWhere = new StringBuilder();

                // Single quotes in the tax year are doubled so the value stays one SQL string
                // literal.
                sqlWhere.Append(" WHERE PayrollCalendar.TaxYear = '" + Convert.ToString(this.Options.TaxYear).Replace("'", "''") + "'");

                return sqlWhere.ToString();
            }
        }

        #endregion
    }
}
