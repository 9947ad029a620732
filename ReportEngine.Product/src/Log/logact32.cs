/*
 * Supplies the data sets for an audit-log activity report. The constructor turns the supplied
 * criteria into a filter that also sorts by log date, and logWhere prefixes it with WHERE for the
 * audit-log query. SqlStatements returns that filtered query together with lookup queries for
 * narratives, adjustments, employees, field names, operators, departments, menu items, pension
 * funds and NEST groups and sources. Each lookup goes to the database type named beside it.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;


using Microsoft.Reporting.WinForms;

using ReportEngine.Common;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Product.ReportClasses.Log
{
   /// <summary>
   /// The criteria is fixed at construction; no other member writes _WhereClause.
   /// </summary>
   public class logact32 : AbstractLog
    {
       string _WhereClause = "";
       /// <summary>
       /// With null DynamicParameters the criteria stays empty, so the audit log is read unfiltered
       /// and unsorted.
       /// </summary>
       public logact32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        { //extract our criteria

           if (options.DynamicParameters != null)
           {
               // An absent parameter yields "", which the blank check below treats as no criteria.
               _WhereClause = options.DynamicParameters.GetParamValueString("SQLPreCreated", "");

               //strip out our brackets
               _WhereClause = _WhereClause.Replace("{", "");
               // After the braces are removed, a non-blank criteria gets " ORDER BY
               // LogHeaders.DateStamp " appended. _WhereClause then carries both the filter and
               // the sort, and with blank criteria neither is added.
               _WhereClause = _WhereClause.Replace("}", "");

               //add on the ORDER BY clause....
               if (!string.IsNullOrWhiteSpace(_WhereClause))
                   _WhereClause += " ORDER BY LogHeaders.DateStamp ";
           }
        }

        public override string ReportDescription
        {
            get { return "LogAct32"; }
        }
        /// <summary>
        /// Rebuilt on each read. Only AuditLogDataSet depends on the criteria, and MenuItemsDataSet
        /// is the one set here that log32 does not supply.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
              
                return new List<SQLStatement>()
                           {
                               new SQLStatement(DBType.MSAccess, "MainDataSet", CompanySQL),
                               new SQLStatement(DBType.AuditLog, "AuditLogDataSet", AuditLogSQL + logWhere),
                               new SQLStatement(DBType.MSAccess, "RateNarrativeDataSet", RateNarrativesSQL),
                               new SQLStatement(DBType.MSAccess, "FactorNarrativeDataSet", FactorNarrativeSQL),
                               new SQLStatement(DBType.MSAccess, "CompanyAdjustmentsDataSet", CompanyAdjustmentsSQL),
                               new SQLStatement(DBType.MSAccess, "EmployeesDataSet", EmployeesSQL),
                               new SQLStatement(DBType.SQLServer, "FieldNamesDataSet", FieldNamesSQL),
                               new SQLStatement(DBType.OLEDB, "OperatorsDataSet", OperatorsSQL),
                               new SQLStatement(DBType.MSAccess, "DepartmentsDataSet", DepartmentsSQL),
                               new SQLStatement(DBType.SQLServer, "MenuItemsDataSet", MenuItemsSQL),
                               new SQLStatement(DBType.MSAccess, "PensionFundsDataSet", PensionFundsSQL),
                               new SQLStatement(DBType.MSAccess, "NestGroupsDataSet", NestGroupsSQL),
                               new SQLStatement(DBType.MSAccess, "NestSourcesDataSet", NestSourcesSQL)
                           };

            }
        }

        /// <summary>
        /// Because the ORDER BY lives inside _WhereClause, the result keeps it after the filter,
        /// e.g. "OperatorID = 3 ORDER BY LogHeaders.DateStamp " becomes " WHERE OperatorID = 3
        /// ORDER BY LogHeaders.DateStamp ".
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

        string CompanySQL
        {
            get {
                // Returns the company name only; unlike log32 this property is private rather than
                // an override.
                return  "SELECT Name FROM Company ";
            }
        }

        string AuditLogSQL
        {
            get {

                // Starts from LogHeaders and left-joins LogDetails, so headers with no details are
                // kept with null detail columns. The trailing space after the parenthesis lets
                // logWhere be appended directly.
                return "SELECT LogHeaders.DateStamp, LogHeaders.ProcessID, LogHeaders.OperatorID, LogHeaders.EmployeeNo, LogHeaders.HeaderID, LogDetails.PrevValue, LogDetails.NewValue, LogDetails.FieldRefNo, " +
                    "  LogDetails.FieldNameID, LogDetails.PrevText, LogDetails.NewText" +
                    " FROM (LogHeaders " +
                    "  LEFT OUTER JOIN LogDetails ON LogHeaders.HeaderID = LogDetails.HeaderID) ";

                    
            }
        }

        string FactorNarrativeSQL
        {
            get
            {
                // Factors whose NarrativeNo has no matching narrative are kept, with a null
                // Narrative.
                return " SELECT CompanyFactors.FactorNo, CompanyFactors.NarrativeNo, CompanyRateFactorNarratives.Narrative " + " FROM (CompanyFactors LEFT OUTER JOIN " +
                    "CompanyRateFactorNarratives ON CompanyFactors.NarrativeNo = CompanyRateFactorNarratives.ID) ";
            }
        }

        string RateNarrativesSQL
        {
            get
            {
                // Rates without a matching narrative are kept through the LEFT OUTER JOIN, and
                // RateNo is returned alongside NarrativeNo.
                return " SELECT CompanyRates.NarrativeNo, CompanyRateFactorNarratives.Narrative, CompanyRates.RateNo " + " FROM (CompanyRates LEFT OUTER JOIN " +
                    "CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) ";
            }
        }

        string CompanyAdjustmentsSQL
        {
            get {
                return "SELECT Description, AdjustmentNo FROM CompanyAdjustments ";
            }
        }

        string EmployeesSQL
        {
            get {
                // Also returns Forename2, which the log32 employee query does not.
                return "SELECT EmployeeCode, EmployeeNo, Forename1, Forename2, Surname FROM Employees ";
            }
        }

        string FieldNamesSQL
        {
            get {
                // Read from the SQLServer connection; returns Description and ID only.
                return "SELECT Description, ID FROM FieldNames ";
            }
        }

        string OperatorsSQL
        {
            get {
                // Read through the OLEDB connection type, returning LogOnName and ID.
                return "SELECT LogOnName, ID FROM  Operators ";
            }
        }

        string DepartmentsSQL
        {
            get {
                // The aliases rename the columns to Name and IDNo.
                return "SELECT DepartmentName as Name, DepartmentID as IDNo FROM CompanyDepartments ";
            }
        }

        string MenuItemsSQL
        {
            get {
                // Read from SQLServer; the brackets quote Text as a column name.
                return "SELECT Num, [Text] FROM MenuItems "; 
            }
        }

        string PensionFundsSQL
        {
            get {
                // Fund lookup read in full from PensionFunds.
                return " SELECT FundNo, Name " + " FROM PensionFunds ";
            }
        }

        string NestSourcesSQL
        {
            get { return " SELECT ID, Description " + " FROM NESTPaySource "; }
        }

        string NestGroupsSQL
        {
            get { return "SELECT ID, Description FROM NESTGroup"; }
        }

         #endregion

        #region "Report Parameters"

        public override int ReportId
        {
            // Fixed identifier 807 for this report.
            get { return 807; }
        }
        #endregion
    }
}
