/*
 * Builds the DEA e-schedule report. The constructor reads the schedule data, payment date and pay
 * frequency from the options' dynamic parameters; pre-processing hands the schedule data to
 * DatabaseAdmin.CreateDEAData; the report then queries DEAs rows on the AccessTemp connection
 * alongside a company header on SqlServer. The schedule query joins employees to their payment
 * rows and to DEAs rows matching both employee and payrun period, then left-joins departments.
 * SqlWhere extends the base filter for two payroll products only, and GetSortOrder maps the chosen
 * sort to employee code or to surname and first forename.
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
    public class DEAESchedule : AbstractSummary
    {
        /// <summary>
        /// Raw texts as read from the dynamic parameters; they stay empty when no parameters are
        /// supplied.
        /// </summary>
        private string _payFrequency = "";
        /// <summary>
        /// Holds the numeric code that GetPayFrequency derives from the raw frequency text.
        /// </summary>
        private string payFrequencyNum = "";
        private string _paymentDate = "";

        /// <summary>
        /// This default instance is kept unless dynamic parameters are present; whatever
        /// GetParamValueObject returns replaces it and is later passed to CreateDEAData.
        /// </summary>
        DEAScheduleData _DEAScheduleData = new DEAScheduleData();


        public DEAESchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            try 
            {
                // When DynamicParameters is null, all three fields keep their defaults.
                if(options.DynamicParameters != null)
                {
                    _DEAScheduleData = options.DynamicParameters.GetParamValueObject<DEAScheduleData>("DEAScheduleData");

                    _paymentDate =  base.Options.DynamicParameters.GetParamValueString("PaymentDate", "");
                    _payFrequency = base.Options.DynamicParameters.GetParamValueString("payFrequency","");

                    // The mapping reads the first character with Substring(0, 1), which would
                    // throw on an empty string, so blank frequencies are skipped.
                    if (!string.IsNullOrWhiteSpace(_payFrequency))
                    {
                        GetPayFrequency(_payFrequency);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failed parameter read stops construction.
                throw;

            }

        }

        /// <summary>
        /// Maps on the first character only: "W" gives "1", "2" gives "2", "4" gives "4", "Q" gives
        /// "3", anything else "1". Example: "Quarterly" gives "3"; "Monthly" starts with "M" and
        /// falls to the default, giving "1".
        /// </summary>
        private string GetPayFrequency(string _payFrequency)
        {
            switch (_payFrequency.Substring(0, 1))
            {
                case "W":
                case "Monthly":
                    payFrequencyNum = "1";
                    break;
                case "2":
                    payFrequencyNum = "2";
                    break;
                case "4":
                    payFrequencyNum = "4";
                    break;
                case "Q":
                    payFrequencyNum = "3";
                    break;
                default:
                    payFrequencyNum = "1";
                    break;
            }

            return payFrequencyNum;
        }

        public override string SqlWhere
        {
            get
            {
                StringBuilder sbSQLWhere = new StringBuilder();

                // The base filter always comes first, and any additional selection is appended
                // after it.
                sbSQLWhere.Append(base.SqlWhere);

                // Only these two payroll product values get the additional selection; every other
                // product uses the base filter alone.
                if (Options.PayrollProduct == Product.Firstpay || Options.PayrollProduct == Product.Newpay)
                {
                    // Passes the builder already holding the base filter, and appends the returned
                    // text with no separator added here.
                    sbSQLWhere.Append(this.GetAdditionalSelectionSQL(sbSQLWhere));
                }

                return sbSQLWhere.ToString();
            }
        }
        
        public override string ReportDescription
        {
            get
            {
                return "DEA E-Schedule";
            }
        }

        /// <summary>
        /// Payment date and frequency are the raw texts captured in the constructor; Period comes
        /// straight from Options.PeriodNo.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter paymentDate = new ReportParameter("PaymentDate", _paymentDate);
            ReportParameter payFrequency = new ReportParameter("PayFrequency", _payFrequency);
            ReportParameter period = new ReportParameter("Period", Options.PeriodNo.ToString());




            report.SetParameters(new[] { paymentDate, payFrequency, period });
        }

        public override int ReportId
        {
            get
            {
                return 917;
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
                        new SQLStatement(DBType.AccessTemp, "DEAScheduleDataSet", DEAScheduleSQL,true)
			        };
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        /// <summary>
        /// TeamAscending sorts by employee code while Team sorts by surname and first forename; any
        /// sort not listed also falls back to employee code.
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
        /// The DEAs join needs both period and employee number to match, so the inner joins drop
        /// employees without a DEA row for that period, while the department left join keeps rows
        /// without a department. The text carries no WHERE or ORDER BY of its own.
        /// </summary>
        public virtual string DEAScheduleSQL
        {
            get
            {
                StringBuilder sbDEASchedule = new StringBuilder();



                sbDEASchedule.Append("SELECT ");
                sbDEASchedule.Append("DEAs.TaxPeriod ");
                sbDEASchedule.Append(",DEAs.PayFrequency ");
                sbDEASchedule.Append(",DEAs.AmountPaid ");
                sbDEASchedule.Append(",DEAs.LongReason ");
                sbDEASchedule.Append(",DEAs.PaymentDate ");
                sbDEASchedule.Append(",DEAs.PeriodNo ");
                sbDEASchedule.Append(",DEAs.EmployeeNo ");        
                sbDEASchedule.Append(",Employees.EmployeeCode ");
                sbDEASchedule.Append(",Employees.NINo ");
                sbDEASchedule.Append(",Employees.Surname ");
                sbDEASchedule.Append(",Employees.Forename1 ");
                sbDEASchedule.Append(",Employees.AccessLevel ");
                sbDEASchedule.Append(",EmployeePayments.PayrunPeriodNo ");

                sbDEASchedule.Append("FROM ");
                sbDEASchedule.Append("( ");
                sbDEASchedule.Append("( ");
                sbDEASchedule.Append("Employees ");
                sbDEASchedule.Append("INNER ");
                sbDEASchedule.Append("JOIN ");
                sbDEASchedule.Append("EmployeePayments ");

                sbDEASchedule.Append("ON ");
                sbDEASchedule.Append("Employees.EmployeeNo ");
                sbDEASchedule.Append("= ");
                sbDEASchedule.Append("EmployeePayments.EmployeeNo ");
                sbDEASchedule.Append(") ");

                sbDEASchedule.Append("INNER ");
                sbDEASchedule.Append("JOIN ");
                sbDEASchedule.Append("DEAs ");

                sbDEASchedule.Append("ON ");
                sbDEASchedule.Append("(EmployeePayments.PayrunPeriodNo ");
                sbDEASchedule.Append(" = ");
                sbDEASchedule.Append("DEAs.PeriodNo) ");

                sbDEASchedule.Append("AND ");
                sbDEASchedule.Append("(EmployeePayments.EmployeeNo ");
                sbDEASchedule.Append(" = ");
                sbDEASchedule.Append("DEAs.EmployeeNo) ");

                sbDEASchedule.Append(") ");
                sbDEASchedule.Append("LEFT ");
                sbDEASchedule.Append("JOIN ");
                sbDEASchedule.Append("CompanyDepartments ");

                sbDEASchedule.Append("ON ");
                sbDEASchedule.Append("EmployeePayments.DepartmentNo ");
                sbDEASchedule.Append(" = ");
                sbDEASchedule.Append("CompanyDepartments.DepartmentID ");

                return sbDEASchedule.ToString();
            }
        }

        public override bool PerformPreProcessing()
        {

           DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

           if (base.PerformPreProcessing())
           {

               try
               {
                   // Runs only after base pre-processing succeeds, using the schedule data read in
                   // the constructor.
                   databaseAdmin.CreateDEAData(_DEAScheduleData);

                   // Success reports 65 percent here, while the failure path below reports 75.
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
