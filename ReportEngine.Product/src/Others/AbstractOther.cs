/*
 * Acts as the shared base for miscellaneous reports. It fixes the report type to Misc, takes its
 * description from the base override, and by default supplies only the company data set. It offers
 * ready-made SQL for company, employee, employee-detail, P46 and pension-status queries, which
 * subclasses can use or override. PerformPreProcessing builds a series of REPO working tables
 * through DatabaseAdmin. PrepareAdvancedReport hands the report file, SqlWhere and the sort order
 * to the advanced report engine, which PrintAdvancedReport later uses to print.
 */
using AdvancedReportEngine;
using ReportEngine.Common.ReportClasses.AdvancedReports;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.Others
{
    public abstract class AbstractOther : AbstractReport
    {
        #region Constructor
        public AbstractOther(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// By default there is one MainDataSet, read from CompanySQL on the MAIN database; this can
        /// be overridden to add more data sets.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
               {
                   new SQLStatement(DBType.MAIN, "MainDataSet", CompanySQL)
               };
            }

        }
        public override ReportType Type
        {
            get
            {
                return ReportType.Misc;
            }
        }
        /// <summary>
        /// Returns whatever description override the base holds instead of a fixed text.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return base.ReportDescriptionOverride;
            }
        }
        #endregion

        #region Properties
        public virtual string CompanySQL
        {
            get
            {
                return "SELECT Name, EnhancedHolidayEnabled, CompanyNo, LastPayrollDate FROM Company ";
            }
        }
        /// <summary>
        /// Returns one row per employee standard adjustment. Each employee with no standard
        /// adjustment still gets one row, with null adjustment columns, because both right joins
        /// keep their right-hand side. Fund and Employees2 details are left-joined and are null
        /// when absent, and no WHERE clause is included.
        /// </summary>
        public string PensionStatusSQL
        {
            get
            {
                StringBuilder sqlStatement = new StringBuilder();

                sqlStatement.Append(" SELECT CompanyAdjustments.Description ");
                sqlStatement.Append(" ,CompanyAdjustments.Category ");
                sqlStatement.Append(" ,CompanyAdjustments.CalculationBasis ");
                sqlStatement.Append(" ,CompanyAdjustments.ReportGroup ");
                sqlStatement.Append(" ,CompanyAdjustments.Pension ");
                sqlStatement.Append(" ,CompanyAdjustments.FundNo ");
                sqlStatement.Append(" ,PensionFunds.NAME ");
                sqlStatement.Append(" ,PensionFunds.SchemeRef ");
                sqlStatement.Append(" ,Employees2.PAEJoinDate ");
                sqlStatement.Append(" ,EmployeeStandardAdjustments.Standard ");
                sqlStatement.Append(" ,Employees.ActiveStatus ");
                sqlStatement.Append(" ,Employees.EmployeeCode ");
                sqlStatement.Append(" ,Employees.Surname ");
                sqlStatement.Append(" ,Employees.Forename1 ");
                sqlStatement.Append(" ,Employees.Forename2 ");
                sqlStatement.Append(" ,Employees.NINo ");
                sqlStatement.Append(" ,Employees.CurrentNIRate ");
                sqlStatement.Append(" ,Employees.PAEWorkerStatus ");
                sqlStatement.Append(" ,Employees.PAEMemberOfQs ");
                sqlStatement.Append(" ,Employees.PAEDate ");
                sqlStatement.Append(" ,Employees.PAEOptInDate ");
                sqlStatement.Append(" ,Employees.PAEOptOutDate ");
                sqlStatement.Append(" FROM ((((CompanyAdjustments RIGHT JOIN EmployeeStandardAdjustments ON CompanyAdjustments.AdjustmentNo");
                sqlStatement.Append(" = EmployeeStandardAdjustments.AdjustmentNo ");
                sqlStatement.Append(" ) RIGHT JOIN Employees ON EmployeeStandardAdjustments.EmployeeNo = Employees.EmployeeNo ");
                sqlStatement.Append(" ) LEFT JOIN PensionFunds ON CompanyAdjustments.FundNo = PensionFunds.FundNo ");
                sqlStatement.Append(" ) LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo) ");
                sqlStatement.Append(" LEFT JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID ");

                return sqlStatement.ToString();
            }
        }
        /// <summary>
        /// Selects employee contact details with the department name; the left outer join keeps
        /// employees whose department has no match.
        /// </summary>
        public virtual string EmployeesSQL
        {
            get
            {
                return "SELECT Employees.Title, Employees.EmployeeCode, Employees.Forename2, Employees.Surname, Employees.Forename1, Employees.DOB, Employees.NINo, Employees.Address1, Employees.Address2, Employees.Address5, Employees.EmployeeNo, Employees.Address3, Employees.Address4, Employees.PhoneNo, CompanyDepartments.DepartmentName FROM (Employees Left OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID)";
            }
        }
        /// <summary>
        /// Adds status, start and finish dates, department number and the initial year-to-date
        /// figures to the employee details. It is protected, so only subclasses can read it.
        /// </summary>
        protected string EmployeeDetailsSQL
        {
            get
            {
                return
                        " SELECT employees.title,employees.employeecode,employees.forename2,employees.surname,employees.forename1,employees.dob," +
                        "  employees.nino,employees.address1,employees.activestatus,employees.address2,employees.address5, employees.employeeno," +
                        "  employees.address3,employees.address4,employees.phoneno,companydepartments.departmentname,employees.startdate," +
                        "  employees.initialgrosstaxableytd,employees.initialtaxpaidytd,employees.initialemployerniytd," +
                        "  employees.initialemployeeniytd,employees.departmentno,employees.finishdate " +
                        "  FROM (employees " +
                        "  LEFT OUTER JOIN companydepartments " +
                        "  ON employees.departmentno = companydepartments.departmentid) ";
            }
        }
        /// <summary>
        /// Selects employee starter data (previous-employment figures, tax code, P45 and P46 fields
        /// and the student loan flag), with the department joined the same way as in the other
        /// employee queries.
        /// </summary>
        public virtual string P46SQL
        {
            get
            {
                return
                        " SELECT companydepartments.departmentid,companydepartments.departmentname,employees.employeeno,employees.surname," +
                        "  employees.forename1,employees.forename2,employees.nino,employees.dob,employees.male,employees.address1," +
                        "  employees.address2,employees.address3,employees.address4,employees.address5,employees.employeecode,employees.title," +
                        "  employees.previousemploymentgross,employees.previousemploymenttaxpaid,employees.currenttaxcode,employees.week1," +
                        "  employees.p45prevpayeoffice,employees.p45prevpayeref,employees.p45prevleft,employees.p45prevtaxcode," +
                        "  employees.p45prevperiod,employees.p46penprevemployer,employees.p46penpensionstartdate,employees.p46penrecentlybereaved," +
                        "  employees.p46penannualpension,employees.p45jobtitle,employees.p46expatsection,employees.eeacitizen," +
                        "  employees.epm6modscheme,employees.startdate,employees.studentloanengaged " +
                        "  FROM (employees " +
                        "  LEFT OUTER JOIN companydepartments " +
                        "  ON employees.departmentno = companydepartments.departmentid) ";
            }
        }
        #endregion

        #region Protected
        /// <summary>
        /// Prefers a file named with an extra "e" after a .rdlx extension when that file exists.
        /// Example: "Pay.RDLX" matches case-insensitively, so "Pay.RDLXe" is checked and used if
        /// present; otherwise the original name is kept. It always returns true, and any failure
        /// from the engine propagates.
        /// </summary>
        public override bool PrepareAdvancedReport(string reportName)
        {
            //if reportName string contains substring .rdlx then attempt to 
            // add an 'e' to the end of it. 
            if (reportName.ToLower().EndsWith(".rdlx"))
            {
                string altReportName = reportName + "e"; // adding e to the name

                // check the file exist it should,
                if (System.IO.File.Exists(altReportName))
                {
                    reportName = altReportName;
                }
            }
            
            // Margins are loaded before the engine is built. The engine receives this report with
            // the current SqlWhere and sort order, and it prepares the report from
            // EarnieReportParameters.
            LoadMargins();
            AdvancedReportEngine = new Engine(this, reportName, SqlWhere, GetSortOrder(), null);
            AdvancedReport = AdvancedReportEngine.PrepareReport(EarnieReportParameters, 0, "ALL");

            return true;
        }

        /// <summary>
        /// Uses the engine created in PrepareAdvancedReport, so that method has to run first.
        /// </summary>
        protected override void PrintAdvancedReport()
        {
            AdvancedReportEngine.PrintReport();
        } 

        #endregion

        #region Public
        /// <summary>
        /// Builds extra pages through ReportFactory from the given type, prerequisites, options and
        /// report name.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }
        /// <summary>
        /// Gathers the additional selection before the base preprocessing runs. It then builds
        /// working tables in a fixed order: departments and employees, payments, pay and deduction
        /// tables, hours, additions, deductions, banks, rate factors and finally the narrative
        /// tables. Any exception shows an error dialog; then, as when the base step fails, progress
        /// is set to 75 and false is returned.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            StringBuilder extraSQLText = new StringBuilder();
            extraSQLText.Append(GetAdditionalSelectionSQL(extraSQLText));

            string additionalSelection = extraSQLText.ToString();

            DatabaseAdmin adminDB = new DatabaseAdmin(Options);
            
            if (base.PerformPreProcessing())
            {
                try
                {
                    adminDB.CreateREPOCompanyDepartments();
                    adminDB.CreateREPOEmployees();
                    adminDB.CreateREPOEmployees2();
                    adminDB.CreateREPOEmployeeExtraData();

                    ReportPercentageCompleted(65);

                    string periodString = GetPeriodString(PeriodStringType.ReportSummary);
                    // Only the payment table receives the additional selection built at the start.
                    adminDB.CreateREPOPaymentTable(Options, PreRequisites, periodString, additionalSelection);

                    ReportPercentageCompleted(70);

                    // Progress moves through 65, 70 and 75 during the steps; no further value is
                    // set here on success.
                    ReportPercentageCompleted(75);
                    adminDB.CreateREPOPayDedsTable(Options, periodString);

                    adminDB.PopulateCompanyAdjustmentTable();

                    // The hours table uses the single-summary period string, while EmpPayDeds
                    // below uses the gross-summary one. Each call asks GetPeriodString afresh for
                    // the kind it needs.
                    periodString = GetPeriodString(PeriodStringType.SingleReportSummary);
                    adminDB.CreateREPOEmployeeHoursPaidTable(Options, periodString);
                    adminDB.CreateREPOEmployeeAdditionsTable(Options);
                    adminDB.CreateREPOEmployeeDeductions(Options);

                    periodString = GetPeriodString(PeriodStringType.GrossReportSummary);
                    adminDB.CreateEmpPayDedsDatabase(Options, PreRequisites, this, periodString);
                    adminDB.CreateREPOEmployeeBanks();
                    adminDB.CreateREPOEmpHourRateFactor(PreRequisites, Options, Type);
                    adminDB.CreateAdjustmentNarratives(Options);
                    adminDB.CreateRateNarratives();
                    adminDB.CreatePayDedNarratives();
                    adminDB.CreateFactorNarratives();

                    return true;
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + exc.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }
        
        #endregion
    }
}
