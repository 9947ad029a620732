/*
 * Produces the P30 summary using one of two data paths chosen by tax year. For years after 2019,
 * pre-processing builds the REPO database and a P30Summary table from an object held in
 * Options.DynamicParameters, and the report reads that table with the company name. For earlier
 * years, the base pre-processing runs, Employees2 and cost splits are prepared, and the report
 * reads payment rows plus flat monthly tables for reclaims, employment allowance and company
 * returns, adding apprenticeship levy from 2017. SqlStatements and PerformPreProcessing each test
 * TaxYear > 2019 separately, so the two tests must stay in step.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ConvertedItems;

namespace ReportEngine.Product.ReportClasses.MultiPeriods
{
    public class P30Summary : AbstractMulti
    {
        /// <summary>
        /// Starts as an empty instance. It is replaced only on the post-2019 path of
        /// PerformPreProcessing.
        /// </summary>
        private P30SummaryReportDetails _P30SummaryReportData = new P30SummaryReportDetails();

        public P30Summary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) 
            : base(preRequisites, options, operatorId) {}

        public override string ReportDescription
        {
            get { return "P30 Summary"; }
        }

        public override int ReportId
        {
            get { return (int)Reports.P30Summary; }
        }

        /// <summary>
        /// Passes only the week and month range. "From" values come from WeekNo and MonthNo, and
        /// "To" values from the History fields.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var param1 = new ReportParameter("WeekToNo", Options.HistoryWeekTo.ToString());
            var param2 = new ReportParameter("MonthToNo", Options.HistoryMonthTo.ToString());
            var param3 = new ReportParameter("WeekFromNo", Options.WeekNo.ToString());
            var param4 = new ReportParameter("MonthFromNo", Options.MonthNo.ToString());
            report.SetParameters(new[] { param1, param2, param3, param4 });
        }

        /// <summary>
        /// The statement set depends on the year. For 2020 onward there are two statements. For
        /// 2017 to 2019 there are six, including apprenticeship levy. For earlier years there are
        /// five. For example, 2018 is not above 2019 but is at least 2017, so AppLevyFlatDataSet is
        /// added.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                var statement = new List<SQLStatement>();
                // This must match the test in PerformPreProcessing, because this branch reads the
                // P30Summary table that only that path creates.
                if (Options.TaxYear > 2019)
                {
                    statement.Add(new SQLStatement(DBType.SQL, "CompanyDataSet", CompanySQL));
                    statement.Add(new SQLStatement(DBType.ACCESS, "P30SummaryDataSet", P30SummarySQL));
                }
                else
                {
                    statement.Add(new SQLStatement(DBType.ACCESS, "P30DataSet", P30SQL, true));
                    statement.Add(new SQLStatement(DBType.SQL, "CompanyDataSet", CompanySQL));
                    statement.Add(new SQLStatement(DBType.SQL, "SSPSMPDataSet", SSPSMPSQL));
                    statement.Add(new SQLStatement(DBType.ACCESS, "EmpAllowFlatDataSet", EmpAllowFlatSQL));
                    statement.Add(new SQLStatement(DBType.ACCESS, "CompRetFlatDataSet", CompRetFlatSQL));
                    if (Options.TaxYear >= 2017)
                    {
                        statement.Add(new SQLStatement(DBType.ACCESS, "AppLevyFlatDataSet", AppLevyFlatSQL));
                    }
                }
                return statement;
            }
        }

	    /// <summary>
	    /// Reads the P30Summary table directly with no join, one row per MonthNo.
	    /// </summary>
	    protected virtual string P30SummarySQL
	    {
		    get
		    {
                return @"SELECT P30Summary.MonthNo, P30Summary.MonthName, P30Summary.PAYE, P30Summary.StudentLoan, P30Summary.NetTax, 
                    P30Summary.NIees, P30Summary.NIers, P30Summary.GrossNI, P30Summary.SMP, P30Summary.SAP, P30Summary.SPP, P30Summary.ShPP, P30Summary.SPBP, P30Summary.SSP, P30Summary.SNCP, 
                    P30Summary.EmpAllow, P30Summary.AppLevy, P30Summary.NetNI, P30Summary.TotalDue 
                    FROM P30Summary";
            }
        }

        public override string CompanySQL
        {
            get { return @"SELECT Name FROM Company "; }
        }

	    /// <summary>
	    /// The inner join to Employees2 drops any employee without an Employees2 row. The left join
	    /// keeps payments whose department is missing.
	    /// </summary>
	    protected virtual string P30SQL
	    {
		    get
		    {
                return @" SELECT CompanyDepartments.DepartmentName, CompanyDepartments.DepartmentID, EmployeePayments.PayrunPeriodNo, EmployeePayments.PayrollDate, 
                    EmployeePayments.NIAdjEmployer, EmployeePayments.NIAdjEmployee, EmployeePayments.GrossTaxableTP, EmployeePayments.TaxPaidTP, 
                    EmployeePayments.EmployeeNITP, EmployeePayments.EmployerNITP, EmployeePayments.SMPPaidTP, EmployeePayments.SSPPaidTP, 
                    EmployeePayments.ActualPayTP, EmployeePayments.StudentLoanTP, Employees.Class1A, Employees.TaxPaidCM, Employees.GrossTaxableCM, 
                    Employees.EmployerNICM, Employees.EmployeeNICM, Employees.SSPCM, Employees.SMPCM, Employees.Class1APeriod, Employees.ActualPayCM, 
                    EmployeePayments.EmployeeNo, EmployeePayments.TaxCreditTP, EmployeePayments.StudentLoanRefund, EmployeePayments.PGLRefundThisPeriod, 
                    Employees2.SPBPCM, EmployeePayments.SPBPPaidTP, Employees2.SNCPCM, EmployeePayments.SNCPPaidTP, EmployeePayments.Class1ATP 
                    FROM (((Employees INNER JOIN 
                    EmployeePayments ON Employees.EmployeeNo = EmployeePayments.EmployeeNo) INNER JOIN 
                    Employees2 on Employees.EmployeeNo = Employees2.EmployeeNo) LEFT OUTER JOIN 
                    CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) ";
            }
        }

        /// <summary>
        /// Reads twelve numbered reclaim columns for each statutory payment type. Unlike the other
        /// flat tables, it is queried through DBType.SQL.
        /// </summary>
        protected virtual string SSPSMPSQL
        {
            get {
                return @" SELECT SSPReclaimed1, SMPReclaimed1, SSPReclaimed2, SMPReclaimed2, SSPReclaimed3, SMPReclaimed3, SSPReclaimed4, 
                    SMPReclaimed4, SSPReclaimed5, SMPReclaimed5, SSPReclaimed6, SMPReclaimed6, SSPReclaimed7, SMPReclaimed7, SSPReclaimed8, 
                    SMPReclaimed8, SSPReclaimed9, SMPReclaimed9, SSPReclaimed10, SMPReclaimed10, SSPReclaimed11, SMPReclaimed11, SSPReclaimed12, 
                    SMPReclaimed12, SAPReclaimed1, SAPReclaimed2, SAPReclaimed3, SAPReclaimed4, SAPReclaimed5, SAPReclaimed6, SAPReclaimed7, 
                    SAPReclaimed8, SAPReclaimed9, SAPReclaimed10, SAPReclaimed11, SAPReclaimed12, SPPReclaimed1, SPPReclaimed2, SPPReclaimed3, 
                    SPPReclaimed4, SPPReclaimed5, SPPReclaimed6, SPPReclaimed7, SPPReclaimed8, SPPReclaimed9, SPPReclaimed10, SPPReclaimed11, 
                    SPPReclaimed12, ASPPReclaimed1, ASPPReclaimed2, ASPPReclaimed3, ASPPReclaimed4, ASPPReclaimed5, ASPPReclaimed6, ASPPReclaimed7, 
                    ASPPReclaimed8, ASPPReclaimed9, ASPPReclaimed10, ASPPReclaimed11, ASPPReclaimed12, SPBPReclaimed1, SPBPReclaimed2, 
                    SPBPReclaimed3, SPBPReclaimed4, SPBPReclaimed5, SPBPReclaimed6, SPBPReclaimed7, SPBPReclaimed8, SPBPReclaimed9, 
                    SPBPReclaimed10, SPBPReclaimed11, SPBPReclaimed12, SNCPReclaimed1, SNCPReclaimed2, SNCPReclaimed3, SNCPReclaimed4, 
                    SNCPReclaimed5, SNCPReclaimed6, SNCPReclaimed7, SNCPReclaimed8, SNCPReclaimed9, SNCPReclaimed10, SNCPReclaimed11, 
                    SNCPReclaimed12 
                    FROM CompanySSPSMP ";
            }
        }

        /// <summary>
        /// Twelve employment allowance columns with two-digit suffixes 01 to 12.
        /// </summary>
        protected virtual string EmpAllowFlatSQL
        {
            get
            {
                return @" SELECT EmpAllow01, EmpAllow02, EmpAllow03, EmpAllow04, EmpAllow05, EmpAllow06, EmpAllow07, 
                    EmpAllow08, EmpAllow09, EmpAllow10, EmpAllow11, EmpAllow12 
                    FROM EmpAllowFlat ";
            }
        }
        /// <summary>
        /// Three groups of twelve columns: net tax, net NI and amount paid, each numbered 01 to 12.
        /// </summary>
        protected virtual string CompRetFlatSQL
        {
            get
            {
                return @" SELECT NetTax01, NetTax02, NetTax03, NetTax04, NetTax05, NetTax06, NetTax07, NetTax08, NetTax09, NetTax10, 
                    NetTax11, NetTax12, NetNI01, NetNI02, NetNI03, NetNI04, NetNI05, NetNI06, NetNI07, NetNI08, NetNI09, NetNI10, NetNI11, NetNI12, AmtPaid01, 
                    AmtPaid02, AmtPaid03, AmtPaid04, AmtPaid05, AmtPaid06, AmtPaid07, AmtPaid08, AmtPaid09, AmtPaid10, AmtPaid11, AmtPaid12 
                    FROM CompRetFlat ";
            }
        }
        /// <summary>
        /// Added to the statement list only when TaxYear is 2017 or later.
        /// </summary>
        protected virtual string AppLevyFlatSQL
        {
            get
            {
                return @" SELECT AppLevy01, AppLevy02, AppLevy03, AppLevy04, AppLevy05, AppLevy06, AppLevy07, AppLevy08, AppLevy09, AppLevy10, AppLevy11, AppLevy12 
                    FROM AppLevyFlat ";
            }
        }

        /// <summary>
        /// Returns no ORDER BY text.
        /// </summary>
        public override string GetSortOrder()
        {
            return "";
        }

        /// <summary>
        /// The post-2019 branch skips base.PerformPreProcessing completely and creates the REPO
        /// database itself. The earlier branch depends on the base step and then prepares
        /// Employees2, which P30SQL joins. Both branches set progress to 75 on success.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            try
            {
                if (Options.TaxYear > 2019)
                {
                    dbAdmin.CreateREPODatabase();

                    // Fetched from DynamicParameters under the key "P30SummaryReportData" and kept
                    // in the field before it is handed to CreateP30SummaryReportData.
                    _P30SummaryReportData = Options.DynamicParameters.GetParamValueObject<P30SummaryReportDetails>("P30SummaryReportData");
                    dbAdmin.CreateP30SummaryReportData(_P30SummaryReportData);
                    ReportPercentageCompleted(75);
                    return true;
                }
                else
                {
                    if (base.PerformPreProcessing())
                    {
                        // Copies EmployeeStdCostSplits into the repository, passing an empty
                        // second argument.
                        dbAdmin.REPOEditor.CopyTableToRepo("EmployeeStdCostSplits", "");
                        dbAdmin.CreateREPOEmployees2();
                        ReportPercentageCompleted(75);
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures from either branch end up here and produce the same message.
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached when the base step fails or an exception was caught. Progress still advances
            // to 75.
            ReportPercentageCompleted(75);
            return false;
        }
    }
}
