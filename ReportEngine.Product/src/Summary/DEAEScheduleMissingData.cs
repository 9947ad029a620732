/*
 * Reports employees whose DEA details are missing. The constructor reads the missing-data object
 * from dynamic parameters, pre-processing passes it to DatabaseAdmin.CreateDEAMissingData, and the
 * report then reads DEAMissingDetails joined to Employees on the AccessTemp connection, with a
 * company header from SqlServer. No report parameters are set. SqlWhere and GetSortOrder apply the
 * same product check and sort mapping as the schedule report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Reporting.WinForms;

using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Summary
{
   using Product = ReportEngine.Common.Enums.Product;
   public class DEAEScheduleMissingData : AbstractSummary
   {
       /// <summary>
       /// Used as is when no dynamic parameters are supplied; otherwise replaced by the object read
       /// in the constructor.
       /// </summary>
       DEAScheduleMissingData _DEAMissingData = new DEAScheduleMissingData();


       public DEAEScheduleMissingData(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
           : base(preRequisites, options, operatorId)
       {
            
            try
            {
               if (options.DynamicParameters != null)
               {
                   _DEAMissingData = options.DynamicParameters.GetParamValueObject<DEAScheduleMissingData>("DEAScheduleMissingData");
               }

            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failed read stops construction.
                throw;

            }

       }

       public override string SqlWhere
       {
           get
           {
               StringBuilder sbSQLWhere = new StringBuilder();

               // Base filter first; the additional selection is appended only for the two product
               // values tested below.
               sbSQLWhere.Append(base.SqlWhere);

               if (Options.PayrollProduct == Product.Firstpay || Options.PayrollProduct == Product.Newpay)
               {
                   sbSQLWhere.Append(this.GetAdditionalSelectionSQL(sbSQLWhere));
               }

               return sbSQLWhere.ToString();
           }
       }

       public override string ReportDescription
       {
           get
           {
               return "DEA E-Schedule Missing Data";
           }
       }

       /// <summary>
       /// Sets no parameters, so the report gets none from this class.
       /// </summary>
       public override void PopulateReportParameters(LocalReport report)
       {
       }

       public override int ReportId
       {
           get
           {
               return 918;
           }
       }

       public override List<SQLStatement> SqlStatements
       {
           get
           {
               try
               {

               return new List<SQLStatement>()
			    {
                    new SQLStatement(DBType.SqlServer, "HeaderDataSet", CompanySQL), 
                    new SQLStatement(DBType.AccessTemp, "DEAMissingDetailsDataSet", DEAMissingDataSQL)
			    };
               }
               catch (Exception)
               {

                   
                   throw;
               }
           }
       }

       /// <summary>
       /// TeamAscending sorts by employee code and Team by surname and first forename; unlisted
       /// sorts fall back to employee code.
       /// </summary>
       public override string GetSortOrder()
       {
           switch (Options.Order)
           {
               case SortOrder.Alpha:
               case SortOrder.AlphaDesc:
               case SortOrder.RandomAlpha:
               case SortOrder.TeamAscending:
                   return " Order By Employees.EmployeeCode";
               case SortOrder.Employee:
               case SortOrder.EmployeeDesc:
               case SortOrder.Team:
                   return " Order By Employees.Surname,Employees.Forename1";
               default:
                   return " Order By Employees.EmployeeCode";
           }
       }

       /// <summary>
       /// DISTINCT applies to the whole selected row despite the parentheses round EmployeeNo, so
       /// an employee with several different MissingData values gets one row per value.
       /// </summary>
       public virtual string DEAMissingDataSQL
       {
           get
           {
               StringBuilder sbMissingData = new StringBuilder();



               sbMissingData.Append("SELECT ");
               sbMissingData.Append("DISTINCT(DEAMissingDetails.EmployeeNo) ");

               sbMissingData.Append(",DEAMissingDetails.MissingData ");

               sbMissingData.Append(",Employees.EmployeeCode ");
               sbMissingData.Append(",Employees.NINo ");
               sbMissingData.Append(",Employees.Surname ");
               sbMissingData.Append(",Employees.Forename1 ");
               sbMissingData.Append(",Employees.AccessLevel ");

               sbMissingData.Append("FROM ");
               sbMissingData.Append("( ");
               sbMissingData.Append("DEAMissingDetails ");

               sbMissingData.Append("INNER ");
               sbMissingData.Append("JOIN ");
               sbMissingData.Append("Employees ");

               sbMissingData.Append("ON ");
               sbMissingData.Append("DEAMissingDetails.EmployeeNo ");
               sbMissingData.Append("= ");
               sbMissingData.Append("Employees.EmployeeNo ");

               sbMissingData.Append(") ");



               return sbMissingData.ToString();
           }
       }

       public override bool PerformPreProcessing()
       {

           DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);


           if (base.PerformPreProcessing())
           {

               try
               {
                   // Runs only after base pre-processing succeeds, using the object read in the
                   // constructor.
                   databaseAdmin.CreateDEAMissingData(_DEAMissingData);

                   // Success reports 65 percent, the failure path below 75.
                   ReportPercentageCompleted(65);
                   return true;
               }
               catch (Exception ex)
               {
                   // The exception is shown and not rethrown, so the method returns false.
                   ShowPreprocessingErrorMessage(ex);
               }
           }
           ReportPercentageCompleted(75);
           return false;

       }




   }
}
