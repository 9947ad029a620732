/*
 * Produces the employer DEO schedule. The constructor reads schedule data, pay frequency and
 * pay-from/pay-to strings from the options' dynamic parameters. PerformPreProcessing hands the
 * schedule data to DatabaseAdmin.CreateDEOData. SqlStatements then joins the DEOs table to
 * employees and payments, filtered by SqlWhere and ordered by GetSortOrder.
 * PopulateReportParameters sends the stored strings and the period number to the report. When
 * there are no dynamic parameters, the fields keep their empty defaults and a new, empty
 * DEOScheduleData is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;

namespace ReportEngine.Product.ReportClasses.Summary
{
    public  class EmployerDEOSchedule : AbstractSummary
    {
        /// <summary>
        /// These three strings are stored exactly as received and passed unparsed to the report
        /// parameters.
        /// </summary>
        private string _payFrequency = "";
        private string _payFrom = "";
        private string _payTo = "";
        /// <summary>
        /// Digit code that GetPayFrequency derives from the first character of the pay frequency.
        /// </summary>
        private string payFrequencyNum = "";
        private DEOScheduleData _DEOScheduleData = new DEOScheduleData();

        #region Report Creation Function

        /// <summary>
        /// Reads values only when DynamicParameters is not null. A missing payFrom or payTo
        /// defaults to the current date and time as text, in the machine's culture format. A
        /// missing payFrequency defaults to empty, and then no code is derived.
        /// </summary>
        public EmployerDEOSchedule(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            try
            {
                if (options.DynamicParameters != null)
                {
                    _DEOScheduleData = options.DynamicParameters.GetParamValueObject<DEOScheduleData>("DEOScheduleData");
                    _payFrequency = base.Options.DynamicParameters.GetParamValueString("payFrequency", "");
                    _payFrom = base.Options.DynamicParameters.GetParamValueString("payFrom", DateTime.Now.ToString());
                    _payTo = base.Options.DynamicParameters.GetParamValueString("payTo", DateTime.Now.ToString());
                    if (!string.IsNullOrWhiteSpace(_payFrequency))
                    {
                        GetPayFrequency(_payFrequency);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Switches on the first character only, case-sensitively. W or M gives "1", 2 gives "2", 4
        /// gives "4", Q gives "3", and anything else gives "1". For example, "Quarterly" gives "3"
        /// and "weekly" falls to the default "1". Substring(0, 1) throws on an empty string, which
        /// is why the constructor checks for blank first.
        /// </summary>
        private string GetPayFrequency(string _payFrequency)
        {
            switch (_payFrequency.Substring(0, 1))
            {
                case "W":
                case "M":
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

        /// <summary>
        /// Override the SqlWhere and use this to add any further conditions needed.
        /// </summary>
        public override string SqlWhere
        {
            // Starts from the base filter. For the Professional or Link products it appends the
            // base additional selection, passing the builder that already holds the base text.
            get
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(base.SqlWhere);

                if (base.Options.PayrollProduct == ReportEngine.Common.Enums.Product.Professional || base.Options.PayrollProduct == ReportEngine.Common.Enums.Product.Link)
                {
                    sql.Append(base.GetAdditionalSelectionSQL(sql));
                }
                return sql.ToString();
            }
        }

        public override string ReportDescription
        {
            get { return "Employer DEO Schedule"; }
        }

        /// <summary>
        /// Sends the constructor's raw date and frequency strings, plus Options.PeriodNo as text.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter PeriodStart = new ReportParameter("PeriodStart", _payFrom);
            ReportParameter PeriodEnd = new ReportParameter("PeriodEnd", _payTo);
            ReportParameter PayFrequency = new ReportParameter("PayFrequency", _payFrequency);
            ReportParameter Period = new ReportParameter("Period", base.Options.PeriodNo.ToString());

            report.SetParameters(new ReportParameter[] { PeriodStart, PeriodEnd, PayFrequency, Period });
        }

        public override int ReportId
        {
            get { return 104; }
        }

        /// <summary>
        /// The header comes from the main database. The DEO rows come from the report database that
        /// PerformPreProcessing fills.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                try
                {
                    List<SQLStatement> SQLStatements = new List<SQLStatement>();

                    SQLStatements.Add(new SQLStatement(DBType.Main, "HeaderDataSet", CompanySQL));
                    SQLStatements.Add(new SQLStatement(DBType.ReportDatabase, "EmployerDEODataSet", EmployerDEOScheduleSQL, true));

                    return SQLStatements;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// PayrollNumber, Default, Department and Extended3 sort by employee code. Surname, Lineman
        /// and Extended4 sort by surname, then first forename. Any other order value falls back to
        /// employee code.
        /// </summary>
        public override string GetSortOrder()
        {
            switch (this.Options.Order)
            {
                case SortOrder.PayrollNumber:
                case SortOrder.Default:
                case SortOrder.Department:
                case SortOrder.Extended3:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.Surname:
                case SortOrder.Lineman:
                case SortOrder.Extended4:
                    return " Order By Employees.Surname,Employees.Forename1";
            }
            return " Order By Employees.EmployeeCode";
            }

        /// <summary>
        /// The inner joins keep only employees with a payment whose pay-run period and employee
        /// number both match a DEOs row. The department is left-joined, so a missing department
        /// does not drop a row. The property is virtual, so a subclass can supply a different
        /// query.
        /// </summary>
        public virtual string EmployerDEOScheduleSQL
        {
            get
            {
                StringBuilder sql = new StringBuilder();

                sql.Append("SELECT ");             
                sql.Append("DEOs.TaxYear ");
                sql.Append(",DEOs.TaxPeriod ");
                sql.Append(",DEOs.PayFrequency ");
                sql.Append(",DEOs.PayFrom ");
                sql.Append(",DEOs.PayTo ");
                sql.Append(",DEOs.CSARefNumber ");
                sql.Append(",DEOs.AmountPaid ");
                sql.Append(",DEOs.LongReason ");
                sql.Append(",DEOs.StandardAmount ");
                sql.Append(",DEOs.PeriodNo ");
                sql.Append(",DEOs.EmployeeNo ");
                sql.Append(",Employees.EmployeeCode ");
                sql.Append(",Employees.NINo ");
                sql.Append(",Employees.Surname ");
                sql.Append(",Employees.Forename1 ");
                sql.Append(",Employees.AccessLevel ");
                sql.Append(",EmployeePayments.PayrunPeriodNo ");
                sql.Append("FROM ");
                sql.Append("( ");
                sql.Append("( ");
                sql.Append("Employees ");
                sql.Append("INNER ");
                sql.Append("JOIN ");
                sql.Append("EmployeePayments ");
                sql.Append("ON ");
                sql.Append("Employees.EmployeeNo ");
                sql.Append("= ");
                sql.Append("EmployeePayments.EmployeeNo ");
                sql.Append(") ");
                sql.Append("INNER ");
                sql.Append("JOIN ");
                sql.Append("DEOs ");
                sql.Append("ON ");
                sql.Append("(EmployeePayments.PayrunPeriodNo ");
                sql.Append(" = ");
                sql.Append("DEOs.PeriodNo) ");
                sql.Append("AND ");
                sql.Append("(EmployeePayments.EmployeeNo ");
                sql.Append(" = ");
                sql.Append("DEOs.EmployeeNo) ");
                sql.Append(") ");
                sql.Append("LEFT ");
                sql.Append("JOIN ");
                sql.Append("CompanyDepartments ");
                sql.Append("ON ");
                sql.Append("EmployeePayments.DepartmentNo ");
                sql.Append(" = ");
                sql.Append("CompanyDepartments.DepartmentID ");

                return sql.ToString();
            }
        }


        /// <summary>
        /// The DEO data is written only after base preprocessing returns true. On success progress
        /// is reported as 65 and true is returned. If the base step fails, or CreateDEOData throws,
        /// progress is reported as 75 and false is returned; the exception is first shown through
        /// ShowPreprocessingErrorMessage.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin adminDatabase = new DatabaseAdmin(Options);

            if (base.PerformPreProcessing())
            {
                try
                {
                    adminDatabase.CreateDEOData(_DEOScheduleData);

                    ReportPercentageCompleted(65);

                    return true;
                }
                catch (Exception ex)
                {
                    ShowPreprocessingErrorMessage(ex);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
        #endregion
    }
}
