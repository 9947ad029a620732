/*
 * Supplies the data sets and the title for an audit-log report. The constructor reads a criteria
 * string and a title from the dynamic parameters and removes every brace from the criteria.
 * SqlStatements then pairs each named data set with a database type and a query. Only the
 * audit-log query is filtered, by appending the criteria through logWhere.
 * PopulateReportParameters passes the stored title to the local report.
 */
using System.Collections.Generic;
using System.Dynamic;
using ReportEngine.Common;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Log
{
   /// <summary>
   /// Both fields are set once in the constructor and only read afterwards, so the filter and title
   /// stay fixed for the life of the instance.
   /// </summary>
   public class log32 : AbstractLog
    {
       /// <summary>
       /// Holds the criteria with its braces removed; an empty or blank value means the audit log
       /// is read unfiltered.
       /// </summary>
       string _WhereClause = "";
       string _ReportTitle = "";
       /// <summary>
       /// When DynamicParameters is null, both fields keep their empty defaults, so the log is read
       /// in full and the title parameter is blank.
       /// </summary>
       public log32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
       {
           //extract our criteria

           if (options.DynamicParameters != null)
           {
               // Falls back to an empty string when the parameter is absent, so the Replace calls
               // below never see a missing value.
               _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");

               //strip out our brackets
               _WhereClause = _WhereClause.Replace("{", "");
               // Replace removes every brace anywhere in the text, not just the outer pair, so
               // "{LogHeaders.OperatorID = 3}" becomes "LogHeaders.OperatorID = 3".
               _WhereClause = _WhereClause.Replace("}", "");

               // Stored only to be passed on in PopulateReportParameters.
               _ReportTitle = options.DynamicParameters.GetParamValueString("ReportTitle", "");
           }
       }

        public override string ReportDescription
        {
 	         get { return "log32"; }
        }

        /// <summary>
        /// A new list is built on each read, so logWhere is evaluated again from the current
        /// _WhereClause each time. LogDataSet is the only set that takes the criteria; the others
        /// are lookup tables read in full, each from its own database type.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>()
                           {
                               new SQLStatement(DBType.MSAccess, "HeaderDataSet", CompanySQL),
                               new SQLStatement(DBType.AuditLog, "LogDataSet", AuditLogSQL + logWhere),
                               new SQLStatement(DBType.MSAccess, "FactorsDataSet", FactorsSQL),
                               new SQLStatement(DBType.MSAccess, "RatesDataSet", RatesSQL),
                               new SQLStatement(DBType.MSAccess, "CompanyAdjustmentsDataSet", CompanyAdjustmentsSQL),
                               new SQLStatement(DBType.MSAccess, "EmployeesDataSet", EmployeesSQL),
                               new SQLStatement(DBType.SQLServer, "FieldNamesDataSet", FieldNamesSQL),
                               new SQLStatement(DBType.OLEDB, "OperatorsDataset", OperatorsSQL),
                               new SQLStatement(DBType.MSAccess, "DepartmentsDataSet", DepartmentsSQL),
                               new SQLStatement(DBType.MSAccess, "PensionFundsDataSet", PensionFundsSQL),
                               new SQLStatement(DBType.MSAccess, "NestGroupsDataSet", NestGroupsSQL),
                               new SQLStatement(DBType.MSAccess, "NestSourcesDataSet", NestSourcesSQL)
                           };

            }
        }

        /// <summary>
        /// Builds the clause as the criteria prefixed by " WHERE ", e.g. "HeaderID &gt; 10" gives "
        /// WHERE HeaderID &gt; 10". Null, empty or whitespace-only criteria give "".
        /// </summary>
        string logWhere
        {
            get { 
                if (!string.IsNullOrWhiteSpace(_WhereClause))
                {
                    return " WHERE " + _WhereClause;
                }
                else return "";
            }
        }

        #region "SQL Properties"

        /// <summary>
        /// The SQL for the employer
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                // Returns the company name only; the trailing space is part of the returned text.
                return "SELECT Name FROM Company ";
            }
        }

        /// <summary>
        /// The SQL for the audit log details
        /// </summary>
        string AuditLogSQL
        {
            get
            {
                // The query ends after the closing parenthesis with a space, so logWhere can be
                // appended directly. The LEFT OUTER JOIN keeps detail rows that have no matching
                // header, and their LogHeaders columns come back null.
                return " SELECT LogDetails.PrevValue, LogDetails.NewValue, LogDetails.FieldRefNo, LogDetails.FieldNameID, LogDetails.PrevText, LogDetails.NewText, LogDetails.HeaderID, LogHeaders.DateStamp, LogHeaders.ProcessID, " +
                       " LogHeaders.LogableAction, LogHeaders.OperatorID, LogHeaders.EmployeeNo " +
                       " FROM (LogDetails LEFT OUTER JOIN " +
                       " LogHeaders ON LogDetails.HeaderID = LogHeaders.HeaderID) ";
            }
        }

        string RatesSQL
        {
            get
            {
             // The INNER JOIN drops rates whose NarrativeNo has no matching narrative, while
             // FactorsSQL keeps such factors through a LEFT OUTER JOIN.
             return  " SELECT CompanyRates.NarrativeNo, CompanyRateFactorNarratives.Narrative " +  " FROM CompanyRates INNER JOIN " + 
                       " CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID ";
            }
        }

        string FactorsSQL
        {
            get
            {
                // Factors with no matching narrative are kept, with a null Narrative.
                return " SELECT CompanyFactors.FactorNo, CompanyFactors.NarrativeNo, CompanyRateFactorNarratives.Narrative " +  " FROM (CompanyFactors LEFT OUTER JOIN " + 
                  " CompanyRateFactorNarratives ON CompanyFactors.NarrativeNo = CompanyRateFactorNarratives.ID) ";
            }
        }

        string CompanyAdjustmentsSQL
        {
            get{
                return "SELECT Description, AdjustmentNo FROM CompanyAdjustments ";
            }
        }

        string EmployeesSQL
        {
            get {
                return "SELECT EmployeeCode, EmployeeNo, Forename1, Surname FROM Employees ";
            }
        }

        string FieldNamesSQL
        {
            get { 
                // Read from the SQLServer connection, unlike the MSAccess lookups around it; also
                // returns FieldName.
                return "SELECT Description, ID, FieldName FROM FieldNames ";
            }
        }

        string OperatorsSQL
        {
            get {
                // Read through the OLEDB connection type.
                return " SELECT Operators.ID, Operators.LogOnName " + " FROM Operators ";
            }
        }

        string DepartmentsSQL
        {
            get {
                // The aliases rename the columns to Name and IDNo in the returned rows.
                return "SELECT DepartmentName as Name, DepartmentID as IDNo FROM CompanyDepartments ";
            }
        }

        string PensionFundsSQL
        {
            get {
                return " SELECT FundNo, Name " +  " FROM PensionFunds ";
            }
        }

        /// <summary>
        /// Lookup of ID and Description from NESTPaySource, read in full.
        /// </summary>
        string NestSourcesSQL { get { return " SELECT ID, Description " +  " FROM NESTPaySource "; } }

        string NestGroupsSQL { get { return "SELECT ID, Description FROM NESTGroup"; } }
        #endregion

        #region "Report Parameters"

        public override int ReportId
        {
            // Fixed identifier 808 for this report.
            get { return 808; }
        }

        /// <summary>
        /// Sets exactly one parameter, ReportTitle, which is empty when no title was supplied.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter[] reportParameters = new ReportParameter[] { 
                        new ReportParameter("ReportTitle", _ReportTitle)
            };

          
            report.SetParameters(reportParameters);
        }

#endregion
    }
}
