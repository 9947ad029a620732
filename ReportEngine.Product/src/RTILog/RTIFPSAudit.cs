/*
 * Produces the RTI FPS audit report from the RTIAudit table and lets the caller supply the
 * filtering part of the query as a prebuilt SQL string. The constructor stores that string with
 * its braces removed. SqlStatements appends it after the fixed SELECT and returns it together with
 * a company dataset, both read from the company database.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// RTI FPS Audit Report.
    /// </summary>
    public class RTIFPSAudit : AbstractRTILog
    {
        #region Member Variables
        /// <summary>
        /// Stays empty when there are no dynamic parameters or no SQLPreCreated value, and then the
        /// audit query runs with nothing appended.
        /// </summary>
        private string _WhereClause = "";
        #endregion

        #region Constructor

        public RTIFPSAudit(
            ReportPrerequisites preRequisites,
            ReportOptions options,
            int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                this._WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");
                // Braces are stripped so the stored text can be appended as plain SQL; for
                // example, {WHERE Period = 1} becomes WHERE Period = 1.
                this._WhereClause = _WhereClause.Replace("{", "");
                this._WhereClause = _WhereClause.Replace("}","");
            }
        }
        #endregion

        #region Public Properties
        public override String ReportDescription { get { return "RTIFPSAudit"; } }

        public override String OverridePageName
        {
            get { return "RTIFPSAudit"; }
        }

        public override String PublishFileNameCustomisation
        {
            get { return "RTI FPS Audit"; }
        }
        #endregion

        #region SQL Properties
        /// <summary>
        /// Variables need to be changed for each report
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The audit query is listed before the company query, and a space separates the
                // fixed SELECT from the appended clause.
                return new List<SQLStatement>
                          {
                               new SQLStatement(DBType.CompanyDb, "RTIFPSAuditDataSet", RTIFPSAuditSQL + " " + _WhereClause ),
                               new SQLStatement(DBType.CompanyDb, "CompanyDataSet",CompanySQL)
                          };
            }
        }

        private string RTIFPSAuditSQL
        {
            get
            {
                // The table is aliased to its own name and the string ends with a space, so an
                // appended clause can qualify columns with RTIAudit.
                return "SELECT TotalEmployeesNI, SubmissionDate, UserFullName, " +
                       "SubmissionStatus, CorrelationID, " +
                       "NoEmployeesPaidInPeriod, Tax, TotalEmployersNI, " +
                       "TotalStudentLoan, Period, IsFinal, SubmissionType " +
                       "FROM RTIAudit RTIAudit ";
            }
        }

        #endregion

        #region Report Identity
        /// <summary>
        /// Maps this report to the RTIFPSAudit member of ReportIdentity, cast to an integer.
        /// </summary>
        public override Int32 ReportId
        {
            get { return (Int32)ReportIdentity.RTIFPSAudit; }
        }
        #endregion

    }
}
