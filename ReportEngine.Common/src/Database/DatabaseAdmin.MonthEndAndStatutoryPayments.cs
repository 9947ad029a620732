/*
 * Computes month-end statutory payment figures and the employer NI allowance, and stores them in
 * the company and report databases. PreprocessMonthEnd drives the flow. GetStatPayments totals
 * payments and NI, either from per-period EmployeePayments rows or from per-employee current-month
 * columns. GetStatPaymentTaxData loads the applicable percentages from TaxData, and the Get...Rec
 * helpers turn totals and percentages into recovery amounts. WriteCompensation then stores
 * payments and recoveries in CompanySSPSMP, and WriteEmployersAllowance writes one EmpAllow row
 * using a calculation chosen by tax year. Each top-level step opens and closes its own connection,
 * and the methods that open one log any failure before rethrowing it.
 */
using System;
using System.Reflection;
using System.Data.OleDb;

using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Runs the steps in a fixed order: totals must be gathered and rates loaded before
        /// recovery amounts can be computed, and those must exist before WriteCompensation stores
        /// them. Every accumulator starts at zero because GetStatPayments only adds to them. Any
        /// exception is logged and rethrown, so a failure in an early step prevents the later
        /// writes.
        /// </summary>
        public void PreprocessMonthEnd(ReportOptions options, ReportPrerequisites prereqs)
        {
            // On the tax-calendar path, per-period rows are read from EmployeePayments in the
            // report database; otherwise current-month columns are read from the Employees tables
            // in the company database.
            bool useTaxCalendar = prereqs.MonthlySummary == Enums.MonthlySummaryPrereq.P;

            try
            {
                // CM receives the totals for the whole run. Buckets 1 to 3 receive the same
                // payments split by quarter, which happens only on the tax-calendar path when
                // quarterly periods are requested.
                ConvertedItems.StatutoryPayment StatPaymentsCM = new ConvertedItems.StatutoryPayment();
                ConvertedItems.StatutoryPayment StatPayments1 = new ConvertedItems.StatutoryPayment();
                ConvertedItems.StatutoryPayment StatPayments2 = new ConvertedItems.StatutoryPayment();
                ConvertedItems.StatutoryPayment StatPayments3 = new ConvertedItems.StatutoryPayment();
                // NIC1 to NIC3 are per-quarter NI totals net of rebates; GetSSPRec uses them to
                // set each quarter's SSP threshold.
                double NIRebate = 0;
                double NIC1 = 0;
                double NIC2 = 0;
                double NIC3 = 0;
                double EmployersNICM = 0;
                double EmployersNIYTD = 0;
                double NonOffPayrollEmployersNI = 0;

                GetStatPayments(options, useTaxCalendar,
                                StatPaymentsCM, StatPayments1, StatPayments2, StatPayments3,
                     ref NIRebate, ref NIC1, ref NIC2, ref NIC3, ref EmployersNICM, ref EmployersNIYTD, ref NonOffPayrollEmployersNI);

                #region STATUTORY PAYMENT REC
                // Each percentage stays at zero if no TaxData row is found, because
                // GetStatPaymentTaxData assigns its outputs only while reading a row.
                double SSPPct = 0;
                double SMPEmpPct = 0, SMPSmallEmpPct = 0;
                double SAPEmpPct = 0, SAPSmallEmpPct = 0;
                double SPPEmpPct = 0, SPPSmallEmpPct = 0;
                double ASPPEmpPct = 0, ASPPSmallEmpPct = 0;
                double SPBPEmpPct = 0, SPBPSmallEmpPct = 0;
                double SNCPEmpPct = 0, SNCPSmallEmpPct = 0;

                GetStatPaymentTaxData(options, 
                    ref SSPPct, 
                    ref SMPEmpPct, ref SMPSmallEmpPct, 
                    ref SAPEmpPct, ref SAPSmallEmpPct, 
                    ref SPPEmpPct, ref SPPSmallEmpPct, 
                    ref ASPPEmpPct, ref ASPPSmallEmpPct, 
                    ref SPBPEmpPct, ref SPBPSmallEmpPct, 
                    ref SNCPEmpPct, ref SNCPSmallEmpPct);

                double SSPRec = 0;
                double SMPRec = 0;
                double SAPRec = 0;
                double SPPRec = 0;
                double ASPPRec = 0;
                double SPBPRec = 0;
                double SNCPRec = 0;
                    

                // Small-employer status comes from the first character of the company preferences
                // text; only a leading "1" selects the small-employer percentages.
                string PreferencesString = GetPreferencesString();
                bool SmallEmployer = (PreferencesString != "" && PreferencesString.StartsWith("1"));

                // SSP uses its own rule based on quarterly NI. The parental payments all share
                // GetParentalLeaveRec and differ only in the percentages and payment fields
                // passed.
                SSPRec = GetSSPRec(options, StatPayments1.SSP, StatPayments2.SSP, StatPayments3.SSP, NIC1, NIC2, NIC3, SSPPct);
                SMPRec = GetParentalLeaveRec(options, SmallEmployer, SMPSmallEmpPct, SMPEmpPct, StatPayments1.SMP, StatPayments2.SMP, StatPayments3.SMP, StatPaymentsCM.SMP);
                SAPRec = GetParentalLeaveRec(options, SmallEmployer, SAPSmallEmpPct, SAPEmpPct, StatPayments1.SAP, StatPayments2.SAP, StatPayments3.SAP, StatPaymentsCM.SAP);
                SPPRec = GetParentalLeaveRec(options, SmallEmployer, SPPSmallEmpPct, SPPEmpPct, StatPayments1.SPP, StatPayments2.SPP, StatPayments3.SPP, StatPaymentsCM.SPP);
                ASPPRec = GetParentalLeaveRec(options, SmallEmployer, ASPPSmallEmpPct, ASPPEmpPct, StatPayments1.ASPP, StatPayments2.ASPP, StatPayments3.ASPP, StatPaymentsCM.ASPP);
                SPBPRec = GetParentalLeaveRec(options, SmallEmployer, SPBPSmallEmpPct, SPBPEmpPct, StatPayments1.SPBP, StatPayments2.SPBP, StatPayments3.SPBP, StatPaymentsCM.SPBP);
                SNCPRec = GetParentalLeaveRec(options, SmallEmployer, SNCPSmallEmpPct, SNCPEmpPct, StatPayments1.SNCP, StatPayments2.SNCP, StatPayments3.SNCP, StatPaymentsCM.SNCP);
                #endregion

                // Stores the current-month payments, not the quarterly buckets, beside each
                // recovery amount.
                WriteCompensation(StatPaymentsCM.SSP, SSPRec,
                                    StatPaymentsCM.SMP, SMPRec,
                                    StatPaymentsCM.SAP, SAPRec,
                                    StatPaymentsCM.SPP, SPPRec,
                                    StatPaymentsCM.ASPP, ASPPRec,
                                    StatPaymentsCM.SPBP, SPBPRec,
                                    StatPaymentsCM.SNCP, SNCPRec
                                    );

                //Employer's NI Allowance
                WriteEmployersAllowance(useTaxCalendar, options, EmployersNICM, EmployersNIYTD, NonOffPayrollEmployersNI);
            }
            catch (Exception ex)
            {
                // Logs with the class and method names taken by reflection, then rethrows the
                // original exception with its stack trace intact.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
        }

        #region GetStatPayments
        /// <summary>
        /// Reads the preferences text from the first Company row and returns an empty string when
        /// the connection cannot be opened. The finally block closes the connection on every path,
        /// including the early return.
        /// </summary>
        private string GetPreferencesString()
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                {
                    return DataAccess.SelectString(dbConnection, "SELECT TOP 1 PreferencesString From Company");
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Adds into the passed totals rather than assigning them, so every ref argument and
        /// StatutoryPayment must start at zero for one run. Only one branch runs per call. The
        /// quarterly buckets and NIC1 to NIC3 are filled only by the tax-calendar branch, so on the
        /// other branch they keep their starting values.
        /// </summary>
        private void GetStatPayments(ReportOptions options, bool taxCalendar,
                                    ConvertedItems.StatutoryPayment StatPaymentsCM, ConvertedItems.StatutoryPayment StatPayments1, ConvertedItems.StatutoryPayment StatPayments2, ConvertedItems.StatutoryPayment StatPayments3,
                                    ref double NIRebate, ref double NIC1, ref double NIC2, ref double NIC3,
                                    ref double employersNICM, ref double employersNIYTD, ref double nonOffPayrollEmployersNI)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            
            try
            {
                string sql;
                int quarter;

                if (taxCalendar)
                {
                    sql = "SELECT PayrunPeriodNo, SSPPaidTP, SMPPaidTP, SAPPaidTP, SPPPaidTP, ASPPPaidTP, NIRebateTP, NIRebateEETP, EmployeeNITP, EmployerNITP, NIAdjEmployer, OffPayrollWorker, SPBPPaidTP, SNCPPaidTP FROM EmployeePayments";

                    // Both initial-YTD queries run on this connection before the reader is opened
                    // on it.
                    if (DataAccess.OpenConnection(ref dbConnection, RepoDBLocation, Enums.DBType.MainData))
                    {
                        // YTD starts from each employee's initial employer NI; each period row
                        // then adds its employer NI and adjustment.
                        employersNIYTD += GetInitialERNI(dbConnection);
                        // This total gets the same kind of starting value, limited to employees
                        // not flagged as off-payroll workers. The non-calendar branch adds no such
                        // starting value.
                        nonOffPayrollEmployersNI += GetInitialERNIExcludingOffPayrollWorker(dbConnection);

                        if (DataAccess.OpenReader(dbConnection, ref dbReader, sql))
                        {
                            while (dbReader.Read())
                            {
                                // Every row counts towards the whole-run totals, whatever its
                                // quarter.
                                PopulateStatPaymentsFromEmpPay(dbReader, StatPaymentsCM);
                                NIRebate += (DataAccess.ReadDBDouble(dbReader["NIRebateTP"]) + DataAccess.ReadDBDouble(dbReader["NIRebateEETP"]));
                                // employersNICM and employersNIYTD get the same per-row amount and
                                // differ only by the initial YTD added above.
                                employersNICM += (DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) + DataAccess.ReadDBDouble(dbReader["NIAdjEmployer"]));
                                employersNIYTD += (DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) + DataAccess.ReadDBDouble(dbReader["NIAdjEmployer"]));

                                if (!DataAccess.ReadDBBool(dbReader["OffPayrollWorker"]))
                                {
                                    nonOffPayrollEmployersNI += (DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) + DataAccess.ReadDBDouble(dbReader["NIAdjEmployer"]));
                                }                                

                                // The quarter split happens only when the options request
                                // quarterly periods; with zero periods the buckets stay untouched.
                                if (options.QuartlyMonthPeriods > 0)
                                {
                                    // GetQuarter uses only the last three digits of the period
                                    // number.
                                    quarter = GetQuarter(DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"]));

                                    switch (quarter)
                                    {
                                        case 1:
                                            PopulateStatPaymentsFromEmpPay(dbReader, StatPayments1);
                                            // A quarter's net NI is employee plus employer NI
                                            // minus both rebates, without NIAdjEmployer. For
                                            // example, 100 + 120 - (10 + 5) adds 205.
                                            NIC1 += (DataAccess.ReadDBDouble(dbReader["EmployeeNITP"]) + DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) - (DataAccess.ReadDBDouble(dbReader["NIRebateTP"]) + DataAccess.ReadDBDouble(dbReader["NIRebateEETP"])));
                                            break;
                                        case 2:
                                            PopulateStatPaymentsFromEmpPay(dbReader, StatPayments2);
                                            NIC2 += (DataAccess.ReadDBDouble(dbReader["EmployeeNITP"]) + DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) - (DataAccess.ReadDBDouble(dbReader["NIRebateTP"]) + DataAccess.ReadDBDouble(dbReader["NIRebateEETP"])));
                                            break;
                                        case 3:
                                            PopulateStatPaymentsFromEmpPay(dbReader, StatPayments3);
                                            NIC3 += (DataAccess.ReadDBDouble(dbReader["EmployeeNITP"]) + DataAccess.ReadDBDouble(dbReader["EmployerNITP"]) - (DataAccess.ReadDBDouble(dbReader["NIRebateTP"]) + DataAccess.ReadDBDouble(dbReader["NIRebateEETP"])));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            DataAccess.CloseReader(ref dbReader);
                        }
                    }
                }
                else
                {           
                    // On this branch each row is one employee whose current-month totals are
                    // already summed, so no quarter split happens.
                    if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                    {
                        employersNIYTD += GetInitialERNI(dbConnection);

                        // The WHERE filter drops off-payroll workers from every total on this
                        // branch, including employersNICM and employersNIYTD.
                        sql = "SELECT SSPCM, SMPCM, SAPCM, SPPCM, ASPPCM, EmployerNICM, NonOffPayrollEmployersNICM, Employees2.SPBPCM , Employees2.SNCPCM FROM Employees INNER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo WHERE OffPayrollWorker = false";
                        
                        if (DataAccess.OpenReader(dbConnection, ref dbReader, sql))
                        {
                            while (dbReader.Read())
                            {
                                PopulateStatPaymetnsFromEmployees(dbReader, StatPaymentsCM);
                                employersNICM += DataAccess.ReadDBDouble(dbReader["EmployerNICM"]);
                                employersNIYTD += DataAccess.ReadDBDouble(dbReader["EmployerNICM"]);
                                // The off-payroll-excluding total comes from its own stored
                                // column, not from EmployerNICM.
                                nonOffPayrollEmployersNI += DataAccess.ReadDBDouble(dbReader["NonOffPayrollEmployersNICM"]);
                            }

                            DataAccess.CloseReader(ref dbReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                // Closes the reader if it is still set, for example when an exception interrupts
                // the read loop, before the connection is closed.
                if (dbReader != null)
                {
                    DataAccess.CloseReader(ref dbReader);
                }
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Sums initial employer NI YTD over employees whose ActiveStatus is not 4. It runs on a
        /// connection that the caller has opened and still owns.
        /// </summary>
        private double GetInitialERNI(OleDbConnection dbConnection)
        {
            string sql = "SELECT Sum(InitialEmployerNIYTD) AS ErNI FROM Employees WHERE ActiveStatus <> 4";
            return DataAccess.SelectDouble(dbConnection, sql);
        }

        /// <summary>
        /// Computes the same sum, further limited to employees joined to Employees2 and not flagged
        /// as off-payroll workers.
        /// </summary>
        private double GetInitialERNIExcludingOffPayrollWorker(OleDbConnection dbConnection)
        {
            string sql = "SELECT SUM(InitialEmployerNIYTD) AS ErNI FROM Employees INNER JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo WHERE ActiveStatus <> 4 and OffPayrollWorker = false";
            return DataAccess.SelectDouble(dbConnection, sql);
        }
        /// <summary>
        /// Adds one employee's current-month amounts into the running totals. Fields are looked up
        /// by name, and the OleDb reader's name lookup falls back to a case-insensitive match.
        /// </summary>
        private void PopulateStatPaymetnsFromEmployees(OleDbDataReader dbReader, ConvertedItems.StatutoryPayment StatPaymentsCM)
        {
            StatPaymentsCM.SSP += DataAccess.ReadDBDouble(dbReader["SSPcm"]);
            StatPaymentsCM.SMP += DataAccess.ReadDBDouble(dbReader["SMPcm"]);
            StatPaymentsCM.SAP += DataAccess.ReadDBDouble(dbReader["SAPcm"]);
            StatPaymentsCM.SPP += DataAccess.ReadDBDouble(dbReader["SPPcm"]);
            StatPaymentsCM.ASPP += DataAccess.ReadDBDouble(dbReader["ASPPcm"]);
            StatPaymentsCM.SPBP += DataAccess.ReadDBDouble(dbReader["SPBPcm"]);
            StatPaymentsCM.SNCP += DataAccess.ReadDBDouble(dbReader["SNCPcm"]);

        }
        /// <summary>
        /// Adds one EmployeePayments row's paid-this-period amounts. It is called once for the run
        /// totals and again for the row's quarter bucket, so a row counts in both objects.
        /// </summary>
        private void PopulateStatPaymentsFromEmpPay(OleDbDataReader dbReader, ConvertedItems.StatutoryPayment StatPayments)
        {
            StatPayments.SSP += DataAccess.ReadDBDouble(dbReader["SSPPaidTP"]);
            StatPayments.SMP += DataAccess.ReadDBDouble(dbReader["SMPPaidTP"]);
            StatPayments.SAP += DataAccess.ReadDBDouble(dbReader["SAPPaidTP"]);
            StatPayments.SPP += DataAccess.ReadDBDouble(dbReader["SPPPaidTP"]);
            StatPayments.ASPP += DataAccess.ReadDBDouble(dbReader["ASPPPaidTP"]);
            StatPayments.SPBP += DataAccess.ReadDBDouble(dbReader["SPBPPaidTP"]);
            StatPayments.SNCP += DataAccess.ReadDBDouble(dbReader["SNCPPaidTP"]);
        }     

        /// <summary>
        /// Small employers get the payment plus SmallEmpPct percent, others the payment minus
        /// NormEmpPct percent, rounded up to the penny. For example, a payment of 100.004 at small
        /// 3% gives Ceiling(100.004 × 103) = 10301, / 100 = 103.01; 100 at normal 8% gives 100 × 92
        /// = 9200, so 92.00.
        /// </summary>
        private double GetParentalLeaveRec(ReportOptions options, bool SmallEmployer, double SmallEmpPct, double NormEmpPct, double Payment1, double Payment2, double Payment3, double Paymentcm)
        {
            double rec = 0;
            double PayPct = 0;
            if (SmallEmployer)
                PayPct = SmallEmpPct;
            else
                PayPct = NormEmpPct * -1;

            // Quarterly mode sums the three rounded quarter amounts and ignores Paymentcm;
            // otherwise only the current-month payment is used.
            if (options.QuartlyMonthPeriods > 0)
            {
                rec = Math.Ceiling(Payment1 * (100 + PayPct)) / 100;
                rec += Math.Ceiling(Payment2 * (100 + PayPct)) / 100;
                rec += Math.Ceiling(Payment3 * (100 + PayPct)) / 100;
            }
            else
            {
                // Rounds the absolute value and restores the sign afterwards, so a negative
                // payment rounds away from zero like a positive one: -50 at 103 gives 5150 / 100 =
                // 51.5, then -51.5.
                rec = Math.Ceiling(Math.Abs(Paymentcm) * (100 + PayPct)) / 100;
                if (Paymentcm < 0)
                { rec = rec * -1; }
            }

            return rec;
        }

        /// <summary>
        /// Each quarter's threshold is SSPPct percent of that quarter's net NI, and only SSP above
        /// the threshold counts. For example, NIC1 1000 at 13 gives 130, so SSP1 200 adds 70 and
        /// SSP1 100 adds nothing. Without quarterly periods the result is always 0.
        /// </summary>
        private double GetSSPRec(ReportOptions options, double SSP1, double SSP2, double SSP3, double NIC1, double NIC2, double NIC3, double SSPPct)
        {
            double SSPRec = 0;
            double SSPClaim = 0;

            if (options.QuartlyMonthPeriods > 0)
            {
                SSPClaim = (NIC1 * SSPPct / 100);
                // The SSP > 0 test stops a zero or negative payment from adding anything, even
                // when the threshold is negative.
                if (SSP1 > SSPClaim && SSP1 > 0)
                { SSPRec += SSP1 - SSPClaim; }

                SSPClaim = (NIC2 * SSPPct / 100);
                if (SSP2 > SSPClaim && SSP2 > 0)
                { SSPRec += SSP2 - SSPClaim; }

                SSPClaim = (NIC3 * SSPPct / 100);
                if (SSP3 > SSPClaim && SSP3 > 0)
                { SSPRec += SSP3 - SSPClaim; }
            }

            return SSPRec;
        }

        /// <summary>
        /// Serves callers that don't need the SPBP or SNCP figures. Local variables receive and
        /// discard those outputs while the call passes through the next overload to the full
        /// version.
        /// </summary>
        public void GetStatPaymentTaxData(ReportOptions options, ref double SSPPct,
                                          ref double SMPEmpPct, ref double SMPSmallEmpPct,
                                          ref double SAPEmpPct, ref double SAPSmallEmpPct,
                                          ref double SPPEmpPct, ref double SPPSmallEmpPct,
                                          ref double ASPPEmpPct, ref double ASPPSmallEmpPct)
        {
            double SPBPEmpPct = 0, SPBPSmallEmpPct = 0;

            GetStatPaymentTaxData(options, ref SSPPct, 
                ref SMPEmpPct, ref SMPSmallEmpPct, 
                ref SAPEmpPct, ref SAPSmallEmpPct, 
                ref SPPEmpPct, ref SPPSmallEmpPct, 
                ref ASPPEmpPct, ref ASPPSmallEmpPct, ref SPBPEmpPct, ref SPBPSmallEmpPct);
        }

        /// <summary>
        /// Supplies discarded locals for the SNCP outputs and calls the full version.
        /// </summary>
        public void GetStatPaymentTaxData(ReportOptions options, ref double SSPPct,
                                          ref double SMPEmpPct, ref double SMPSmallEmpPct,
                                          ref double SAPEmpPct, ref double SAPSmallEmpPct,
                                          ref double SPPEmpPct, ref double SPPSmallEmpPct,
                                          ref double ASPPEmpPct, ref double ASPPSmallEmpPct, 
                                          ref double SPBPEmpPct, ref double SPBPSmallEmpPct)
        {
            double SNCPEmpPct = 0;
            double SNCPSmallEmpPct = 0;

            GetStatPaymentTaxData(options, ref SSPPct,
                ref SMPEmpPct, ref SMPSmallEmpPct,
                ref SAPEmpPct, ref SAPSmallEmpPct,
                ref SPPEmpPct, ref SPPSmallEmpPct,
                ref ASPPEmpPct, ref ASPPSmallEmpPct, ref SPBPEmpPct, ref SPBPSmallEmpPct,
                ref SNCPEmpPct, ref SNCPSmallEmpPct);
        }

        /// <summary>
        /// Reads the single TaxData row that applies to the report period and assigns every ref
        /// output from it. When no row matches or the connection cannot be opened, the outputs keep
        /// the values passed in.
        /// </summary>
        public void GetStatPaymentTaxData(ReportOptions options, ref double SSPPct,
                                        ref double SMPEmpPct, ref double SMPSmallEmpPct,
                                        ref double SAPEmpPct, ref double SAPSmallEmpPct,
                                        ref double SPPEmpPct, ref double SPPSmallEmpPct,
                                        ref double ASPPEmpPct, ref double ASPPSmallEmpPct,
                                        ref double SPBPEmpPct, ref double SPBPSmallEmpPct,
                                        ref double SNCPEmpPct, ref double SNCPSmallEmpPct)
        {
            OleDbDataReader dbReader = null;
            OleDbConnection dbConnection = null;
            int taxYear, taxVersionNo;

            // Uses MonthNo, or WeekNo when MonthNo is 0. The year is the value divided by 1000 and
            // the version is its last two digits: 123456 gives year 123 and version 56, and the
            // hundreds digit plays no part.
            if (options.MonthNo != 0)
            {
                taxYear = options.MonthNo / 1000;
                taxVersionNo = options.MonthNo % 100;
            }
            else
            {
                taxYear = options.WeekNo / 1000;
                taxVersionNo = options.WeekNo % 100;
            }

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, ObvezoSysDBLocation, Enums.DBType.ObvezoSys))
                {
                    // The filter allows any version up to the requested one in the same year, or
                    // any row from an earlier year. Descending order with TOP 1 picks the most
                    // recent such row, so the loop body runs at most once.
                    string sql = "SELECT TOP 1 SSPMaxPercent, NICompSMPNorm, NICompSMPSmall, NICompSAPNorm, NICompSAPSmall, NICompSPPNorm, NICompSPPSmall, NICompASPPNorm, NICompASPPSmall, NICompSPBPNorm, NICompSPBPSmall, NICompSNCPNorm, NICompSNCPSmall FROM TaxData WHERE (TaxYear = " + taxYear + " AND TaxVersionNo <= " + taxVersionNo + ") OR (TaxYear < " + taxYear + ") ORDER BY TaxYear DESC, TaxVersionNo DESC ";
                    if (DataAccess.OpenReader(dbConnection, ref dbReader, sql))
                    {
                        while (dbReader.Read())
                        {
                            SSPPct = DataAccess.ReadDBDouble(dbReader["SSPMaxPercent"]);
                            SMPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSMPNorm"]);
                            SMPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSMPSmall"]);

                            SAPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSAPNorm"]);
                            SAPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSAPSmall"]);

                            SPPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSPPNorm"]);
                            SPPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSPPSmall"]);

                            ASPPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompASPPNorm"]);
                            ASPPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompASPPSmall"]);

                            SPBPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSPBPNorm"]);
                            SPBPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSPBPSmall"]);

                            SNCPEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSNCPNorm"]);
                            SNCPSmallEmpPct = DataAccess.ReadDBDouble(dbReader["NICompSNCPSmall"]);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// Looks up the latest TaxData version on or before the requested one. The year comes from
        /// options.TaxYear, while the version comes from MonthNo or WeekNo as in
        /// GetStatPaymentTaxData. Returns whatever SelectCount yields for that one-column query, or
        /// 0 if the connection cannot be opened.
        /// </summary>
        public int GetTaxVersionNo(ReportOptions options)
        {
            OleDbConnection dbConnection = null;

            int taxVersionNo;

            if (options.MonthNo != 0)
            {
                taxVersionNo = options.MonthNo % 100;
            }
            else
            {
                taxVersionNo = options.WeekNo % 100;
            }

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, ObvezoSysDBLocation, Enums.DBType.ObvezoSys))
                {
                    string sql = "SELECT TOP 1 TaxVersionNo FROM TaxData WHERE (TaxYear = " + options.TaxYear + " AND TaxVersionNo <= " + taxVersionNo + ") OR (TaxYear < " + options.TaxYear + ") ORDER BY TaxYear DESC, TaxVersionNo DESC ";
                    return DataAccess.SelectCount(dbConnection, sql);
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }
        #endregion

        /// <summary>
        /// Keeps CompanySSPSMP holding current-month values. An empty table gets one inserted row;
        /// otherwise the UPDATE, having no WHERE, overwrites every row. The count and the write
        /// share one transaction, so both commit or roll back together.
        /// </summary>
        private void WriteCompensation(double SSP, double SSPRec, double SMP, double SMPRec, double SAP, double SAPRec, double SPP, double SPPRec, double ASPP, double ASPPRec, double SPBP, double SPBPRec, double SNCP, double SNCPRec)
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                {
                    // The transaction is passed to each command, because OleDb requires commands
                    // on a connection with a pending local transaction to be enlisted in it.
                    dbTransaction = dbConnection.BeginTransaction();
                    string sql = "SELECT Count(*) FROM CompanySSPSMP";

                    if (DataAccess.SelectCount(dbConnection, sql, dbTransaction) == 0)
                    {
                        sql = "INSERT INTO CompanySSPSMP (sspCM, ssprecCM, smpCM, smprecCM, sapCM, saprecCM, sppCM, spprecCM, asppCM, aspprecCM, spbpCM, spbprecCM, sncpCM, sncprecCM) values (" + SSP + ", " + SSPRec + ", " + SMP + ", " + SMPRec + ", " + SAP + ", " + SAPRec + ", " + SPP + ", " + SPPRec + ", " + ASPP + ", " + ASPPRec + ", " + SPBP + ", " + SPBPRec + ", " + SNCP + ", " + SNCPRec + ") ";
                        DataAccess.Insert(dbConnection, sql, "", "", dbTransaction);
                    }
                    else
                    {
                        sql = "UPDATE CompanySSPSMP SET sspCM = " + SSP + ", ssprecCM = " + SSPRec + ", smpCM = " + SMP + ", smprecCM = " + SMPRec + ", sapCM = " + SAP + ", saprecCM = " + SAPRec + ", sppCM = " + SPP + ", spprecCM = " + SPPRec + ", asppCM = " + ASPP + ", aspprecCM = " + ASPPRec + " , spbpCM = " + SPBP + ", spbprecCM = " + SPBPRec + ", SNCPCM = " + SNCP + ", SNCPrecCM = " + SNCPRec + " ";
                        DataAccess.Update(dbConnection, sql, dbTransaction);
                    }

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                dbTransaction = null;
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        #region Employer's NI Allowanc
        /// <summary>
        /// Chooses the NI figure by tax year: after 2019, the total excluding off-payroll workers;
        /// from 2017 to 2019, the year-to-date total; before 2017, the current-month total with the
        /// per-month method. Each call writes one EmpAllow row.
        /// </summary>
        private void WriteEmployersAllowance(bool UseTaxCalendar, ReportOptions Options, double EmployersNI, double EmployersNIYTD, double NonOffPayrollEmployersNI)
        {
            if (Options.TaxYear > 2019)
                From2017EmployersAllowanceCalculation(Options, NonOffPayrollEmployersNI);
            else if (Options.TaxYear >= 2017)
                From2017EmployersAllowanceCalculation(Options, EmployersNIYTD);
            else
                Pre2017EmployersAllowanceCalculation(Options, EmployersNI);
        }

        /// <summary>
        /// This period's allowance is the year's employer NI so far, capped at
        /// MaxEmploymentAllowance, minus the allowance already claimed in earlier months. With a
        /// maximum of 0, the row records 0.
        /// </summary>
        private void From2017EmployersAllowanceCalculation(ReportOptions Options, double employersNIYTD)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                {
                    // For example, MonthNo 123407 gives period 7, so months 1 to 6 count as
                    // earlier.
                    int period = Options.MonthNo % 100; // Period No

                    double MaxEmploymentAllowance = DataAccess.SelectDouble(dbConnection, "SELECT MaxEmploymentAllowance FROM Company");
                    double AllowanceAmountTD = 0;
                    double NIContributionYTD = 0;

                    string sql;

                    // In period 1, nothing has been claimed or paid earlier, so both earlier
                    // totals stay 0.
                    if (period > 1)
                    {
                        sql = "SELECT SUM(EmploymentAllowance) FROM CompanyReturns WHERE TaxYear = " + Options.TaxYear + " AND MonthNo < " + period;
                        AllowanceAmountTD = DataAccess.SelectDouble(dbConnection, sql);

                        sql = "SELECT SUM(EmployerNI) FROM CompanyReturns WHERE TaxYear = " + Options.TaxYear + " AND MonthNo < " + period;
                        NIContributionYTD = DataAccess.SelectDouble(dbConnection, sql);
                    }

                    double tmpEmpAllow = 0;

                    if (MaxEmploymentAllowance != 0)
                    {
                        // Example with a maximum of 4000 and 3000 already claimed: YTD 500 plus
                        // earlier NI 3000 makes 3500, under the cap, so 500 is written. With
                        // earlier NI 3800 the total is 4300, over the cap, so 4000 - 3000 gives
                        // 1000.
                        double employerNIAdj = employersNIYTD + NIContributionYTD;
                        if (employerNIAdj <= MaxEmploymentAllowance)
                            tmpEmpAllow = employerNIAdj - AllowanceAmountTD;
                        else
                            tmpEmpAllow = MaxEmploymentAllowance - AllowanceAmountTD;
                    }

                    // The Access SQL IN clause writes into the EmpAllow table of the report
                    // database through the company connection. Single quotes in the path are
                    // doubled so the path stays one string literal.
                    sql = "INSERT INTO EmpAllow (MonthNo, EmpAllow) In '" + (RepoDBLocation ?? "").Replace("'", "''") + "' Values (" + Options.MonthNo + "," + tmpEmpAllow + ")";
                    DataAccess.Insert(dbConnection, sql, "", "");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }

        /// <summary>
        /// The remaining allowance is MaxEmploymentAllowance minus the amounts claimed in earlier
        /// months, and this month takes the smaller of that remainder and the current month's
        /// employer NI. For example, a maximum of 2000 with 1500 claimed and NI of 800 leaves 500,
        /// so 500 is written. If earlier claims exceed the maximum, or the maximum is 0, 0 is
        /// written.
        /// </summary>
        private void Pre2017EmployersAllowanceCalculation(ReportOptions Options, double EmployersNI)
        {
            OleDbConnection dbConnection = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                {
                    int period = Options.MonthNo % 100; // Period No

                    double MaxEmploymentAllowance = DataAccess.SelectDouble(dbConnection, "SELECT MaxEmploymentAllowance FROM Company");
                    double AllowanceAmountTD = 0;

                    if (period > 1)
                    {
                        // Runs one query per earlier month, each taking the first row for that
                        // month, so duplicate rows for a month count once.
                        for (int i = 1; i < period; i++)
                        {
                            string sql = "SELECT TOP 1 EmploymentAllowance FROM CompanyReturns WHERE TaxYear = " + Options.TaxYear + " AND MonthNo = " + i;
                            AllowanceAmountTD += DataAccess.SelectDouble(dbConnection, sql);
                        }
                    }

                    double tmpEmpAllow = 0;
                    double emplay = 0;

                    if (AllowanceAmountTD <= MaxEmploymentAllowance && MaxEmploymentAllowance != 0)
                    {
                        tmpEmpAllow = MaxEmploymentAllowance - AllowanceAmountTD;

                        if (EmployersNI < tmpEmpAllow)
                            emplay = EmployersNI;
                        else
                            emplay = tmpEmpAllow;
                    }

                    string sqlInsert = "INSERT INTO EmpAllow (MonthNo, EmpAllow) In '" + (RepoDBLocation ?? "").Replace("'", "''") + "' Values (" + Options.MonthNo + "," + emplay + ")";
                    DataAccess.Insert(dbConnection, sqlInsert, "", "");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), Options);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);
            }
        }
        #endregion

        /// <summary>
        /// Copies EmployeeNo and DepartmentNo of every employee into EmployeePayments in the report
        /// database, one row each, leaving other columns to their defaults. The insert runs in a
        /// transaction on the company connection and is rolled back on failure.
        /// </summary>
        public void CreateDummyPaymentsDatabase()
        {
            OleDbConnection dbConnection = null;
            OleDbTransaction dbTransaction = null;
            string sqlInsert = null;

            try
            {
                if (DataAccess.OpenConnection(ref dbConnection, CompanyDBLocation, Enums.DBType.MainData))
                {
                    dbTransaction = dbConnection.BeginTransaction();

                    sqlInsert = "INSERT INTO EmployeePayments (EmployeeNo, DepartmentNo) IN '" + (RepoDBLocation ?? "").Replace("'", "''") + "' SELECT EmployeeNo, DepartmentNo FROM Employees";
                    DataAccess.Insert(dbConnection, sqlInsert, "", "", dbTransaction);

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name), null);
                throw;
            }
            finally
            {
                DataAccess.CloseConnection(ref dbConnection);

                sqlInsert = null;
                dbTransaction = null;
                dbConnection = null;
            }

        }

        #region utility
        /// <summary>
        /// Maps the last three digits of a period number to quarter 1 or 2 using the listed codes.
        /// Any other value, including out-of-range ones, falls to quarter 3. For example, 1005
        /// gives 5, which returns 2.
        /// </summary>
        private int GetQuarter(int period)
        {
            int pr = period % 1000;

            switch (pr)
            {
                //monthly
                case 1:
                case 2:
                case 3:
                case 4:

                //fourweekly
                case 14:
                case 15:
                case 16:
                case 17:

                case 27:
                case 28:
                case 29:
                case 30:

                case 40:
                case 41:
                case 42:
                case 43:
                case 101:

                //weekly
                case 104:
                case 107:
                case 110:
                    return 1;

                //monthly
                case 5:
                case 6:
                case 7:
                case 8:

                //fourweekly
                case 18:
                case 19:
                case 20:
                case 21:

                case 31:
                case 32:
                case 33:
                case 34:
                case 35:

                case 44:
                case 45:
                case 46:
                case 47:
                case 102:

                //weekly
                case 105:
                case 108:
                case 111:
                    return 2;

                default:
                    return 3;
            }
        }
        #endregion

        /// <summary>
        /// Builds the rates before the adjustments and pay deductions, passing the same
        /// prerequisites and multi-period flag to both steps.
        /// </summary>
        public void CreatePayslipDatabase(ReportOptions options, ReportPrerequisites preRequisites, bool multiPeriodReport = false)
        {
            CreateRatesForPayslip(preRequisites, multiPeriodReport);
            CreateAdjustmentsAndPayDedsForPayslip(preRequisites, multiPeriodReport);
        }
    }
}
