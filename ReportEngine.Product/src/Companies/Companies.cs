/*
 * Defines three earlier-year-update reports that each give the report engine a list of named SQL
 * statements: one that reads the Company table, and one that produces the report rows. The confirm
 * and values reports take an EYUAllInformation object from the dynamic parameters when they are
 * constructed. During pre-processing, once the base step succeeds, they pass that object to
 * DatabaseAdmin.CreateEYURTIInfo. They then query the payroll database through the inherited
 * RTIEYUValuesSQL. The summary report instead takes a correlation ID string and uses it to join
 * RTIAudit to RTIEYUAudit in the company database.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System.Windows.Forms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;

namespace ReportEngine.Product.ReportClasses.Companies
{
    // RTI EYU Confirm Report
    public class RTIEYUConfirm : AbstractCompany
    {
        #region Member Variables
        /// <summary>
        /// Starts as an empty instance, so pre-processing has an object to pass when no dynamic
        /// parameters are supplied; the constructor replaces it only when they are.
        /// </summary>
        private EYUAllInformation _EYURTIInfo = new EYUAllInformation();
        #endregion

        #region Constructor
        public RTIEYUConfirm(
            ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // Without dynamic parameters, the default instance from the field initializer is kept,
            // and that is what pre-processing later writes.
            if (options.DynamicParameters != null)
            {
                this._EYURTIInfo = options.DynamicParameters.GetParamValueObject<EYUAllInformation>("EYURTIInfo");
            }
        }
        #endregion

        #region Public Properties
        public override String PublishFileNameCustomisation
        {
            get
            {
                // Combines the inherited EarnieReportDescription with the tax year from the
                // options. The values report uses the same pattern and differs only in the middle
                // phrase.
                return "Earlier Year Update - " + this.EarnieReportDescription + ", Submitted values for " + base.Options.TaxYear;
            }
        }

        public override String ReportDescription
        {
            get { return "RTI EYU Confirm"; }
        }

        public override String OverridePageName
        {
            get { return "Earlier Year Update - Submitted Values"; }
        }

        public override Int32 ReportId
        {
            get { return (Int32)ReportEngine.Common.Enums.ReportIdentity.RTIEYUConfirm; }
        }
        #endregion

        #region SQL Properties
        /// <summary>
        /// Variables need to be changed for each report.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The company dataset comes from the company database, while the EYU rows come
                // from the payroll database through RTIEYUValuesSQL, which this class inherits
                // rather than defines.
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CompanyDb, "CompanyDataSet", this.CompanySQL),
                               new SQLStatement(DBType.PayrollDb, "RTIEYUConfirmDataSet", this.RTIEYUValuesSQL)
                           };
            }
        }

        #region Company

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }
        #endregion

        #endregion

        #region Pre Processing
        /// <summary>
        /// Runs the base pre-processing first and writes the EYU information only if that succeeds,
        /// so nothing is written when the base step fails. Success reports 63 percent and returns
        /// true. A base failure, or an exception from CreateEYURTIInfo, ends by reporting 68
        /// percent and returning false.
        /// </summary>
        public override Boolean PerformPreProcessing()
        {
            DatabaseAdmin _databaseAdmin = new DatabaseAdmin(base.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    _databaseAdmin.CreateEYURTIInfo(this._EYURTIInfo);
                    base.ReportPercentageCompleted(63);
                    return true;
                }
                catch (Exception e)
                {
                    // The exception is not rethrown. The user sees its message in a modal error
                    // box, and the method then falls through to the failure return.
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            base.ReportPercentageCompleted(68);
            return false;
        }

        #endregion
    }

    // RTI EYU Summary
    public class RTIEYUSummary : AbstractCompany
    {
        #region Member Variables
        /// <summary>
        /// If there are no dynamic parameters or no CorrID value, this stays empty, and the summary
        /// query's WHERE clause compares CorrelationID with an empty literal.
        /// </summary>
        private string _corrID = "";
        #endregion

        #region Constructor
        public RTIEYUSummary(
            ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                this._corrID = options.DynamicParameters.GetParamValueString("CorrID", "");
            }
        }
        #endregion

        #region Public Properties
        public override String ReportDescription
        {
            get { return "RTIEYUSummary"; }
        }

        public override Int32 ReportId
        {
            get { return (Int32)ReportEngine.Common.Enums.ReportIdentity.RTIEYUSummary; }
        }
        #endregion

        #region SQL Properties
        /// <summary>
        /// Variables need to be changed for each report.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Both datasets come from the company database, unlike the confirm and values
                // reports, which read their rows from the payroll database.
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CompanyDb, "CompanyDataSet", this.CompanySQL),
                               new SQLStatement(DBType.CompanyDb, "RTIEYUSummaryDataSet", RTIEYUSummarySQL)
                           };
            }
        }

        #region Company

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }
        #endregion

        private string RTIEYUSummarySQL
        {
            get
            {
                // Joins each RTIAudit row to the RTIEYUAudit rows with the same CorrelationID and
                // keeps those for _corrID. The ID is placed inside a quoted literal with each
                // single quote doubled, so A'B becomes 'A''B'; a null ID is treated as empty.
                return " SELECT RTIAudit.Period, RTIAudit.EmployeeCode, RTIAudit.EmployeeName, RTIEYUAudit.TaxCode, RTIEYUAudit.StudentLoan, RTIEYUAudit.SSP, RTIEYUAudit.OSPP, " +
                   " RTIEYUAudit.ASPP, RTIEYUAudit.TaxableGross, RTIEYUAudit.TaxPaid, RTIEYUAudit.SMP, RTIEYUAudit.SAP, RTIEYUAudit.Let1Letter, RTIEYUAudit.Let1NI1A, " +
                   " RTIEYUAudit.Let1NI1B, RTIEYUAudit.Let1NI1C, RTIEYUAudit.Let1NI1D, RTIEYUAudit.Let1EmployerNI, RTIEYUAudit.Let1EmployeeNI, RTIEYUAudit.Let2Letter, " +
                   " RTIEYUAudit.Let2NI1A, RTIEYUAudit.Let2NI1B, RTIEYUAudit.Let2NI1C, RTIEYUAudit.Let2NI1D, RTIEYUAudit.Let2EmployerNI, RTIEYUAudit.Let2EmployeeNI, " +
                   " RTIEYUAudit.Let3Letter, RTIEYUAudit.Let3NI1A, RTIEYUAudit.Let3NI1B, RTIEYUAudit.Let3NI1C, RTIEYUAudit.Let3NI1D, RTIEYUAudit.Let3EmployerNI, " +
                   " RTIEYUAudit.Let3EmployeeNI, RTIEYUAudit.Let4Letter, RTIEYUAudit.Let4NI1A, RTIEYUAudit.Let4NI1B, RTIEYUAudit.Let4NI1C, RTIEYUAudit.Let4NI1D, " +
                   " RTIEYUAudit.Let4EmployerNI, RTIEYUAudit.Let4EmployeeNI, RTIEYUAudit.GrossPension, RTIEYUAudit.NetPension, RTIEYUAudit.TrivComPayment, " +
                   " RTIEYUAudit.BenefitsTaxed, RTIEYUAudit.Let1NIableGr, RTIEYUAudit.Let2NIableGr, RTIEYUAudit.Let3NIableGr, RTIEYUAudit.Let4NIableGr " +
                   " FROM (RTIAudit INNER JOIN " +
                   " RTIEYUAudit ON RTIAudit.CorrelationID = RTIEYUAudit.CorrelationID) " +
                   " WHERE RTIAudit.CorrelationID = '" + (this._corrID ?? "").Replace("'", "''") + "'";
            }
        }
        #endregion

        #region override string SqlWhere
        /// <summary>
        /// The Where block of the SQL statement where operator must specify their own filter.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                // Returns a single space rather than a filter condition; the correlation ID filter
                // is already inside RTIEYUSummarySQL.
                return " ";
            }
        }

        #endregion
    }

    // RTI EYU Values Report
    public class RTIEYUValues : AbstractCompany
    {
        #region Member Variables
        /// <summary>
        /// Same default as in RTIEYUConfirm: an empty instance that is kept unless dynamic
        /// parameters supply the EYURTIInfo object.
        /// </summary>
        private EYUAllInformation _EYURTIInfo = new EYUAllInformation();
        #endregion

        #region Constructor
        public RTIEYUValues(
            ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                this._EYURTIInfo = options.DynamicParameters.GetParamValueObject<EYUAllInformation>("EYURTIInfo");
            }
        }
        #endregion

        #region Public Properties
        public override String PublishFileNameCustomisation
        {
            get
            {
                // Differs from the confirm report's file name only by "Amended year to date
                // values" in place of "Submitted values".
                return "Earlier Year Update - " + this.EarnieReportDescription + ", Amended year to date values for " + base.Options.TaxYear;
            }
        }

        public override String ReportDescription
        {
            get { return "RTI EYU Values"; }
        }

        public override String OverridePageName
        {
            get { return "EYU Values"; }
        }

        public override Int32 ReportId
        {
            get { return (Int32)ReportEngine.Common.Enums.ReportIdentity.RTIEYUValues; }
        }
        #endregion

        #region SQL Properties
        /// <summary>
        /// Variables need to be changed for each report.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // Uses the same database split as RTIEYUConfirm, with the second dataset named
                // RTIEYUValuesDataSet.
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CompanyDb, "CompanyDataSet", this.CompanySQL),
                               new SQLStatement(DBType.PayrollDb, "RTIEYUValuesDataSet", this.RTIEYUValuesSQL)
                           };
            }
        }

        #region Company

        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }
        #endregion

        #endregion

        #region Pre Processing
        /// <summary>
        /// Follows the same sequence as the confirm report: base pre-processing, then
        /// CreateEYURTIInfo, reporting 63 percent and true on success, or 68 percent and false
        /// after a base failure or a caught exception.
        /// </summary>
        public override Boolean PerformPreProcessing()
        {
            DatabaseAdmin _databaseAdmin = new DatabaseAdmin(base.Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    _databaseAdmin.CreateEYURTIInfo(this._EYURTIInfo);
                    base.ReportPercentageCompleted(63);
                    return true;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            base.ReportPercentageCompleted(68);
            return false;
        }
        #endregion
    }



}
