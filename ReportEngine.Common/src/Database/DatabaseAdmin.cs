/*
 * Copies payroll data from the company database into a per-operator report (REPO) database, and
 * writes report rows built in memory into it. The constructor fixes the company and report paths,
 * deriving the report path from the company path when the caller gives none, and builds a
 * ReportDatabaseEditor over both. Most Copy and Create methods pass that editor a table name, plus
 * optional WHERE or SELECT INTO text and an index map. The remaining methods open their own OleDb
 * connection, empty the target table, then add rows inside a transaction through a DataSet and
 * adapter. Errors are logged with the class and method name and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {
        /// <summary>
        /// Column list for a P45-style query, with no FROM clause. It names Employees,
        /// CompanyDepartments and Employees2 columns, so callers must append a FROM with those
        /// joins. It ends on the IrishPRSIClasses column and a trailing space, ready for that text.
        /// mid(x, 1, n) cuts text to at most n characters, so a 40-character surname comes back as
        /// its first 20. Each EmployeePayments subquery takes the employee's row with the highest
        /// Counter, which gives the latest year-to-date figures. The Company subqueries take TOP 1,
        /// so only the first company row is read.
        /// </summary>
        private const string P45Select =
           "SELECT DISTINCT Employees.EmployeeNo, Employees.NINo, mid(Employees.Surname, 1, 20) As Surname, mid(Employees.Forename1, 1, 15) As Forename1," +
            " mid(Employees.Forename2, 1, 15) As Forename2, Employees.Title, Employees.FinishDate, Employees.CurrentTaxCode, Employees.Week1," +
            " Employees.StudentLoanEngaged, mid(Employees.Address1, 1, 35) AS Address1, mid(Employees.Address2, 1, 35) As Address2, mid(Employees.Address3, 1, 35) As Address3," +
            " mid(Employees.Address4, 1, 35) As Address4, mid(Employees.Address5, 1, 25) As Address5, Employees.EmployeeCode, Employees.InitialGrossTaxableYTD," +
            " Employees.PaidUpTo, Employees.NewEmployee, Employees.InitialTaxPaidYTD, Employees.PreviousEmploymentGross AS NonPaymentsPrevEmpGross," +
            " Employees.PreviousEmploymentTaxPaid AS NonPaymentsPrevEmpTaxPaid, Employees.AccessLevel, Employees.CurrentPayFrequency, CompanyDepartments.DepartmentName, Employees2.PGLEngaged AS PGLEngaged, Employees2.PGLStartDate AS PGLStartDate, Employees2.PGLEndDate AS PGLEndDate," +
            " (SELECT TOP 1 EmployeePayments.GrossTaxableYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS PaymentsGrossTaxableYTD, (SELECT TOP 1 EmployeePayments.TaxPaidYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS PaymentsTaxPaidYTD, (SELECT TOP 1 EmployeePayments.PreviousEmploymentGrossTaxable FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS PaymentsPreviousGross, (SELECT TOP 1 EmployeePayments.PreviousEmploymentTaxPaid FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS PaymentsPreviousTax, (SELECT TOP 1 EmployeePayments.EmployeeNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS EmployeeNIYTD, (SELECT TOP 1 EmployeePayments.EmployerNIYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS EmployerNIYTD, (SELECT TOP 1 EmployeePayments.NIRebateEEYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS NIRebateEEYTD, (SELECT TOP 1 EmployeePayments.NIRebateYTD FROM EmployeePayments WHERE EmployeePayments.EmployeeNo = Employees.EmployeeNo" +
            " ORDER BY Counter DESC) AS NIRebateYTD, (SELECT TOP 1 Company.TaxDistrictNo FROM Company) AS CompanyTaxDistrictNo," +
            " (SELECT TOP 1 Company.TaxEmployerRef FROM Company) AS CompanyTaxEmployerRef, (SELECT TOP 1 Company.Name FROM Company) AS CompanyName," +
            " (SELECT TOP 1 Company.Address1 FROM Company) AS CompanyAddress1, (SELECT TOP 1 Company.Address2 FROM Company) AS CompanyAddress2, (SELECT TOP 1 Company.Address3 FROM Company) AS CompanyAddress3," +
            " (SELECT TOP 1 Company.Address4 FROM Company) AS CompanyAddress4, (SELECT TOP 1 Company.Address5 FROM Company) AS CompanyAddress5, IrishPRSIClasses ";

        /// <summary>
        /// Editor that does the table copies between CompanyDBLocation and RepoDBLocation. It is
        /// built once in the constructor, so changing either path later does not reach it.
        /// </summary>
        public ReportDatabaseEditor REPOEditor { get; set; }
        private string CompanyDBLocation { get; set; }
        private string RepoDBLocation { get; set; }
        /// <summary>
        /// RemptyDBLocation, ObvezoSysDBLocation, IROSDBLocation and E32SysLocation are all set
        /// from the same ApplicationPath value in the constructor.
        /// </summary>
        private string RemptyDBLocation { get; set; }
        private string ObvezoSysDBLocation { get; set; }
        private string IROSDBLocation { get; set; }
        private Product PayrollProduct { get; set; }
        private string E32SysLocation { get; set; }

        /// <summary>
        /// CompanyDBLocation must be assigned before GetReportDataBaseNameFromCompany runs, because
        /// that method reads it to build the report path.
        /// </summary>
        public DatabaseAdmin(ReportOptions options)
        {
            CompanyDBLocation = options.CompanyDBPath;

            // Set the relevant database path. If it is already set then this is a 
            // copy of the database and we should leave it.
            if (string.IsNullOrWhiteSpace(options.RepoLocation))
            {
                // Writes the derived path back into the caller's options object, so later users of
                // the same options see it and skip this step.
                options.RepoLocation = GetReportDataBaseNameFromCompany(options.OperatorID);
            }

            RepoDBLocation = options.RepoLocation;
            REPOEditor = new ReportDatabaseEditor(CompanyDBLocation, RepoDBLocation);
            RemptyDBLocation = options.ApplicationPath;
            ObvezoSysDBLocation = options.ApplicationPath;
            IROSDBLocation = options.ApplicationPath;
            PayrollProduct = options.PayrollProduct;
            E32SysLocation = options.ApplicationPath;
        }

        /// <summary>
        /// Keeps everything up to the last backslash plus the next four characters, then adds
        /// "REPO", the operator id and ".mdb". For example, C:\Pay\ABCD123.mdb with operator 7 has
        /// its last backslash at index 6, so Substring(0, 11) gives C:\Pay\ABCD and the result is
        /// C:\Pay\ABCDREPO7.mdb. With no backslash, LastIndexOf returns -1 and only the first four
        /// characters are kept. A trimmed path shorter than that length makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetReportDataBaseNameFromCompany(int operatorId)
        {
            return
                CompanyDBLocation.Trim().Substring(0, CompanyDBLocation.Trim().LastIndexOf("\\") + 5)
                + "REPO"
                + operatorId
                + ".mdb";
        }

        /// <summary>
        /// Builds FactorCosting in the report database from the qBaseCosting query stored there,
        /// keeping only rows flagged Factor. CLng turns StrippedElement into a long FactorID. A
        /// non-blank periodString is ANDed on inside parentheses, so "PeriodNumber = 3 OR
        /// PeriodNumber = 4" filters as one group. The dictionary maps each index name to its
        /// comma-separated columns.
        /// </summary>
        public void CopyFactorCostingTable(string periodString)
        {
            string selectString =
                "SELECT EmpCode, PeriodNumber, CostCentre, Nominal, CLng(qBaseCosting.StrippedElement) AS FactorID, Amount, AmountPosted, ProcessFlag, HoursWorked,AnalysisID "
                + "INTO FactorCosting IN '" + RepoDBLocation + "' "
                + "FROM qBaseCosting IN '" + RepoDBLocation + "' "
                + "WHERE Factor=True ";
            selectString += (!string.IsNullOrWhiteSpace(periodString) ? " AND (" + periodString + ")" : "");

            Dictionary<string, string> indexes = new Dictionary<string, string>();
            indexes.Add("EmpId", "EmpCode");
            indexes.Add("CostId", "Costcentre");
            indexes.Add("CostEmpId", "empcode,Costcentre");

            REPOEditor.CopyTableToRepo("FactorCosting", selectString, indexes);
        }

        /// <summary>
        /// Replaces CostNominals in the report database with the company's rows. The connection is
        /// opened on the company database, and IN '...' sends each statement to the report file
        /// instead. The delete and the insert are not in one transaction, so a failed insert leaves
        /// the report table empty. If OpenConnection returns false, the method does nothing and
        /// raises no error.
        /// </summary>
        public void CopyCostNominalsTable()
        {
            OleDbConnection connection = null;
            OleDbCommand cmd1 = null;
            string query = null;
            try
            {
                if (DataAccess.OpenConnection(ref connection, CompanyDBLocation, DBType.MainData))
                {
                    // Clear down the existing items
                    query = ("DELETE FROM CostNominals IN '" + RepoDBLocation + "'");
                    DataAccess.Update(connection, query);

                    // Copy from the company to the report data
                    cmd1 = new OleDbCommand("Insert Into CostNominals IN '" + RepoDBLocation + "' Select CostCentre, Element, Nominal FROM CostNominals ");
                    DataAccess.Insert(connection, "", "", "", null, cmd1);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));

                throw;
            }
            finally { DataAccess.CloseConnection(ref connection); query = null; cmd1 = null; }

        }

        /// <summary>
        /// Both the INTO and the FROM name NominalList in the report database, so the copy reads
        /// from and writes to that same file.
        /// </summary>
        public void CopyNominalListTable()
        {
            string selectString =
                "SELECT ID, Nominal, NominalDescription "
                + "INTO NominalList IN '" + RepoDBLocation + "' "
                + "FROM NominalList IN '" + RepoDBLocation + "' ";

            REPOEditor.CopyTableToRepo("NominalList", selectString);
        }

        public void CopyCostCentresToREPO()
        {
            // The table is cleared first so the copy does not add to rows left from an earlier
            // run.
            REPOEditor.ClearREPOTable("CostCentres");
            REPOEditor.CopyTableToRepo("CostCentres");
        }

        public void CopyNIEarningsSplit()
        {
            REPOEditor.CopyTableToRepo("NIEarningsSplit");
        }

        public void CopyEmployeeAEInfo()
        {
            REPOEditor.CopyTableToRepo("EmployeeAEInfo");
        }

        public void CopyNESTGroup()
        {
            REPOEditor.CopyTableToRepo("NESTGroup");
        }

        public void CopyNESTPaySource()
        {
            REPOEditor.CopyTableToRepo("NESTPaySource");
        }


        public void CopyEmployeeHolidayCalcPeriods()
        {
            REPOEditor.CopyTableToRepo("EmployeeHolidayCalcPeriods");
        }


        /// <summary>
        /// Rebuilds OpenPayslipTransmissions for the given periods. Each period above zero adds a
        /// PeriodNo test, joined by OR when both are set. For example, month 3 and week 12 give
        /// "(PeriodNo = 3) OR (PeriodNo = 12)". When both are zero or negative, whereClause stays
        /// null when it is passed to the copy.
        /// </summary>
        public void CreateREPOOpenPayslipsAudit(long monthNo, long weekNo)
        {
            try
            {
                REPOEditor.ClearREPOTable("OpenPayslipTransmissions");
                string whereClause = null;

                if (monthNo > 0)
                {
                    whereClause = "(PeriodNo = " + monthNo + ")";
                }

                if (weekNo > 0)
                {
                    // Adds " OR " only when the month test already exists, so a week on its own
                    // gives just "(PeriodNo = 12)".
                    whereClause = (whereClause != null ? whereClause + " OR " : "") +
                                  "(PeriodNo = " + weekNo + ")";
                }

                REPOEditor.CopyTableToRepo("OpenPayslipTransmissions", whereClause);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                                                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.
                                                                Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name
                                                     ));

                throw;
            }
        }

        /// <summary>
        /// periodNumber is used as the whole starting WHERE text, so it must already be a complete
        /// condition such as "PeriodNo = 5". employeeSelection is wrapped as a subquery on
        /// Employees, which limits the copied Anomalies rows to matching EmployeeNo values.
        /// </summary>
        public void CreateREPOAnomalies(string periodNumber, string employeeSelection)
        {
            try
            {
                string whereClause = periodNumber;

                whereClause += (!string.IsNullOrWhiteSpace(employeeSelection)
                 ? " AND EmployeeNo IN (SELECT EmployeeNo FROM Employees WHERE " + employeeSelection + ")"
                 : "");
                // The clear comes after the WHERE text is built but before the copy, so existing
                // Anomalies rows are removed only once the copy is about to run.
                REPOEditor.ClearREPOTable("Anomalies");
                REPOEditor.CopyTableToRepo("Anomalies", whereClause);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));

                throw;
            }
        }

        /// <summary>
        /// SELECT ... INTO creates the target table, so the existing PensionFunds table is removed
        /// first rather than cleared. The FROM has no IN clause, so the source is the database the
        /// editor runs the statement against. Only FundNo and Name are carried over, and FundNo
        /// becomes the PrimaryKey index.
        /// </summary>
        public void CreatePensionFunds()
        {
            string selectString = null;
            try
            {
                REPOEditor.DeleteREPOTable("PensionFunds");

                selectString =
                    "SELECT FundNo, Name "
                    + "INTO PensionFunds IN '" + RepoDBLocation + "' "
                    + "FROM PensionFunds ";

                Dictionary<string, string> indexes = new Dictionary<string, string>();
                indexes.Add("PrimaryKey", "FundNo");

                REPOEditor.CopyTableToRepo("PensionFunds", selectString, indexes);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));

                throw;
            }
        }

        /// <summary>
        /// Appends company EmployeeAdjustments rows to the report copy inside one transaction. It
        /// does not clear the target, so callers must empty it first if rows must not be
        /// duplicated. The LEFT JOIN keeps adjustments that have no CompanyAdjustments match and
        /// leaves their Type null. A non-blank periodString becomes the whole WHERE clause, without
        /// added parentheses.
        /// </summary>
        public void CopyEmployeeAdjustments(string periodString = "")
        {
            OleDbConnection connection = null;
            OleDbTransaction transaction = null;
            try
            {
                if (DataAccess.OpenConnection(ref connection, CompanyDBLocation, DBType.MainData))
                {
                    transaction = connection.BeginTransaction();

                    string query =
                        "INSERT INTO EmployeeAdjustments IN '" + RepoDBLocation + "' " +
                        "SELECT  EmployeeAdjustments.EmployeeNo, EmployeeAdjustments.PeriodNo, EmployeeAdjustments.AdjustmentNo, EmployeeAdjustments.ValueEntered, EmployeeAdjustments.CalculatedValue, EmployeeAdjustments.CurrentBalance, " +
                        " EmployeeAdjustments.HiLimit, EmployeeAdjustments.LoLimit, EmployeeAdjustments.ValueToDate, " +
                        " CompanyAdjustments.Type, EmployeeAdjustments.CarryOverValue, EmployeeAdjustments.CarryOverStartValue, EmployeeAdjustments.CarryOverHoldValue, " +
                        "EmployeeAdjustments.IsPensionRefund " +

                        "FROM EmployeeAdjustments LEFT JOIN CompanyAdjustments " +
                        "on EmployeeAdjustments.AdjustmentNo = CompanyAdjustments.AdjustmentNo " +
                        (!string.IsNullOrWhiteSpace(periodString) ? "WHERE " + periodString : "");
                    // The update runs on the transaction, so the Rollback in the catch block
                    // undoes a partial insert.
                    DataAccess.Update(connection, query, transaction);

                    //End Transaction
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));
                throw;
            }
            finally { DataAccess.CloseConnection(ref connection); transaction = null; periodString = ""; }

        }

        /// <summary>
        /// Clears CompanyAdjustments before copying, as CopyCostCentresToREPO does. The copy
        /// methods near it call no clear step.
        /// </summary>
        public void CopyCompanyAdjustments()
        {
            REPOEditor.ClearREPOTable("CompanyAdjustments");
            REPOEditor.CopyTableToRepo("CompanyAdjustments");
        }

        public void CopyCompanyBanks()
        {
            REPOEditor.CopyTableToRepo("CompanyBanks");
        }
        public void CopyBanks()
        {
            REPOEditor.CopyTableToRepo("Banks");
        }

        /// <summary>
        /// Builds AdjustmentCosting in the same way as CopyFactorCostingTable, but selects rows
        /// flagged Adjustment and names the converted element AdjustmentId. It adds an
        /// EmpIdPeriodNo index over employee, period and cost centre.
        /// </summary>
        public void CopyAdjustmentTable(string periodString)
        {
            string selectString =
                "SELECT EmpCode, PeriodNumber, CostCentre, Nominal, CLng(qBaseCosting.StrippedElement) AS AdjustmentId, Amount, AmountPosted, ProcessFlag, HoursWorked,AnalysisID "
                + "INTO AdjustmentCosting IN '" + RepoDBLocation + "' "
                + "FROM qBaseCosting IN '" + RepoDBLocation + "' "
                + "WHERE Adjustment=True ";
            selectString += (!string.IsNullOrWhiteSpace(periodString) ? " AND (" + periodString + ")" : "");

            Dictionary<string, string> indexes = new Dictionary<string, string>();
            indexes.Add("EmpId", "EmpCode");
            indexes.Add("EmpIdPeriodNo", "EmpCode, periodNumber,costcentre");
            indexes.Add("CostId", "Costcentre");
            indexes.Add("CostEmpId", "empcode,Costcentre");
            REPOEditor.CopyTableToRepo("AdjustmentCosting", selectString, indexes);
        }

        public void CopyEmployeeStandardAdjustments()
        {
            REPOEditor.CopyTableToRepo("EmployeeStandardAdjustments");
        }


        /// <summary>
        /// Replaces EYUReportData in the report database with one row made from eyuRTIInfo. The
        /// DELETE runs before the transaction begins, so a later Rollback does not bring back the
        /// deleted rows. FillDataSet reads the empty table through the adapter, which gives NewRow
        /// the table's columns. Every column name built below must exist in that table, or the
        /// DataRow indexer throws an ArgumentException that is logged and rethrown.
        /// </summary>
        public void CreateEYURTIInfo(EYUAllInformation eyuRTIInfo)
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbDataAdapter adapter = null;
            OleDbTransaction transaction = null;
            DataSet ds = null;
            string query = "";
            string prefix = "";
            string NIPrefix = "";
            try
            {
                if (DataAccess.OpenConnection(ref connection, RepoDBLocation, DBType.MainData))
                {
                    query = "DELETE * FROM EYUReportData ";
                    DataAccess.Update(connection, query);

                    transaction = connection.BeginTransaction();
                    DataAccess.FillDataSet(connection, ref adapter, ref ds, "SELECT * FROM EYUReportData ",
                        "EYUReportData", transaction);

                    DataRow row = ds.Tables["EYUReportData"].NewRow();
                    row["EmployeeCode"] = eyuRTIInfo.EmployeeCode;
                    row["EmployeeName"] = eyuRTIInfo.EmployeeName;
                    row["ValuesColumnOnly"] = eyuRTIInfo.ValuesColumnOnly;
                    row["EYURecentlyBereaved"] = eyuRTIInfo.RecentlyBereaved;
                    row["EYUAnnualPensionAmount"] = eyuRTIInfo.AnnualPensionAmount;
                    row["EYUEnabledAPRB"] = eyuRTIInfo.EnabledAPRB;
                    row["FlexAccessingPension"] = eyuRTIInfo.FlexiblyAccessingPension;
                    row["PensionDeathBenefit"] = eyuRTIInfo.PensionDeathBenefit;
                    row["SeriousIllHealth"] = eyuRTIInfo.SeriousIllHealth;

                    // Each EYUValues entry writes its own set of columns. Its Prefix is put in
                    // front of every column name, so two entries with different prefixes fill two
                    // separate column groups in the same row.
                    foreach (EYUValues values in eyuRTIInfo.EYUValues)
                    {
                        prefix = values.Prefix;
                        row[prefix + "TaxCode"] = values.TaxCode;
                        row[prefix + "TaxableGross"] = values.TaxableGross;
                        row[prefix + "StudentLoan"] = values.StudentLoan;
                        row[prefix + "PostgradLoan"] = values.PostgradLoan;
                        row[prefix + "TaxPaid"] = values.TaxPaid;
                        row[prefix + "SSP"] = values.SSP;
                        row[prefix + "SMP"] = values.SMP;
                        row[prefix + "OSPP"] = values.OSPP;
                        row[prefix + "SAP"] = values.SAP;

                        row[prefix + "ASPP"] = values.ASPP;
                        row[prefix + "GrossPension"] = values.GrossPension;
                        row[prefix + "NetPension"] = values.NetPension;
                        row[prefix + "TrivCom"] = values.TrivCommAmount;
                        row[prefix + "BenefitsTaxed"] = values.BenTaxedInPayroll;
                        row[prefix + "FlexDrawdownTaxable"] = values.FlexDrawdownTaxable;
                        row[prefix + "FlexDrawdownNonTaxable"] = values.FlexDrawdownNonTaxable;

                        foreach (EYUNIValues NIValues in values.NIValues)
                        {
                            // NI letter slot 1 uses the bare column names and later slots add
                            // their number. With prefix P, slot 1 writes PNILetter and PNI1A, and
                            // slot 2 writes PNILetter2 and PNI1A2. Two entries with the same
                            // Letter write to the same columns, and the later one wins.
                            NIPrefix = NIValues.Letter.ToString();

                            if (NIPrefix == "1")
                            {
                                NIPrefix = "";
                            }

                            row[prefix + "NILetter" + NIPrefix] = NIValues.NILetter;
                            row[prefix + "NIableGr" + NIPrefix] = NIValues.NIableGross;
                            row[prefix + "NI1A" + NIPrefix] = NIValues.NI1A;
                            row[prefix + "NI1B" + NIPrefix] = NIValues.NI1B;
                            row[prefix + "NI1C" + NIPrefix] = NIValues.NI1C;
                            row[prefix + "NI1D" + NIPrefix] = NIValues.NI1D;
                            row[prefix + "EmployersNI" + NIPrefix] = NIValues.EmployersNI;
                            row[prefix + "EmployeesNI" + NIPrefix] = NIValues.EmployeesNI;
                        }
                    }

                    // Only one row is added, so after the update the table holds exactly one
                    // employee's EYU data.
                    ds.Tables["EYUReportData"].Rows.Add(row);

                    // The command builder gives the adapter an INSERT command made from the
                    // SELECT, which the Update call needs to write the added row. It must be
                    // created before Update is called.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(adapter);
                    adapter.AcceptChangesDuringUpdate = true;
                    // Update sends the added row on the adapter's commands within the transaction
                    // started above. Nothing is written for good until Commit.
                    adapter.Update(ds, "EYUReportData");

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));
                throw;
            }
            finally { transaction = null; DataAccess.CloseDataSet(ref ds); DataAccess.CloseAdapter(ref adapter); DataAccess.CloseReader(ref reader); DataAccess.CloseConnection(ref connection); }
        }

        /// <summary>
        /// Replaces BACSPaymentScheduleReportData with one row for each detail line. As in
        /// CreateEYURTIInfo, the full-table DELETE runs outside the transaction, and the inserts
        /// run inside it. An empty detail-line list still commits, which leaves the table empty.
        /// </summary>
        public void CreateBACSPaymentScheduleReportData(BACSPaymentSchedules bacsPaymentScheduleReportData)
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbDataAdapter adapter = null;
            OleDbTransaction transaction = null;
            DataSet ds = null;
            string query = "";
            string tableName = "BACSPaymentScheduleReportData";
            try
            {
                if (DataAccess.OpenConnection(ref connection, RepoDBLocation, DBType.MainData))
                {
                    query = "DELETE * FROM " + tableName;
                    DataAccess.Update(connection, query);

                    transaction = connection.BeginTransaction();
                    DataAccess.FillDataSet(connection, ref adapter, ref ds, "SELECT * FROM " + tableName,
                        tableName, transaction);


                    foreach (BACSPaymentScheduleDetailLine detailLine in bacsPaymentScheduleReportData.BACSPaymentDetailLines)
                    {
                        DataRow row = ds.Tables[tableName].NewRow();
                        row["BACSType"] = detailLine.BACSType;
                        row["CompanyNo"] = detailLine.CompanyNo;
                        row["CompanyName"] = detailLine.CompanyName;
                        row["LastBACSDay"] = detailLine.LastBACSDay;
                        row["DateSent"] = detailLine.DateSent;
                        row["SignOff"] = detailLine.SignOff;
                        row["PayDay"] = detailLine.PayDay;
                        ds.Tables[tableName].Rows.Add(row);
                    }

                    // The command builder makes the INSERT command that Update uses for the added
                    // rows.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(adapter);
                    adapter.AcceptChangesDuringUpdate = true;
                    adapter.Update(ds, tableName);

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));
                throw;
            }
            finally { transaction = null; DataAccess.CloseDataSet(ref ds); DataAccess.CloseAdapter(ref adapter); DataAccess.CloseReader(ref reader); DataAccess.CloseConnection(ref connection); }
        }

        /// <summary>
        /// Rewrites FPSReportData for one tax year and period, and keeps other years and periods.
        /// The DELETE removes rows for taxYear whose Period equals MonthNo or WeekNo. For example,
        /// month 4 and week 0 clear Period 4 and Period 0 for that year. Rows are then rebuilt in a
        /// transaction from fpsReportData.
        /// </summary>
        public void CreateFPSReportData(FPSReportDetails fpsReportData, int taxYear, int MonthNo, int WeekNo)
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbDataAdapter adapter = null;
            OleDbTransaction transaction = null;
            DataSet ds = null;
            string query = "";
            string tableName = "FPSReportData";
            try
            {
                // Delete any existing data for this period as we will shortly be recreating it
                if (DataAccess.OpenConnection(ref connection, RepoDBLocation, DBType.MainData))
                {
                    // This delete runs before BeginTransaction, so a failed insert afterwards
                    // leaves the period's old rows already removed.
                    query = "DELETE * FROM " + tableName + " Where TaxYear = " + taxYear + " and (Period = " + MonthNo + " or period = " + WeekNo + ")";
                    DataAccess.Update(connection, query);

                    transaction = connection.BeginTransaction();

                    // Loads the whole FPSReportData table into the DataSet, including rows for
                    // other periods. Only rows added in the loop are marked new, so Update inserts
                    // only those.
                    DataAccess.FillDataSet(connection, ref adapter, ref ds, "SELECT * FROM " + tableName,
                        tableName, transaction);

                    foreach (FPSReportDetailLine detailLine in fpsReportData.FPSReportDetailLines)
                    {
                        DataRow row = ds.Tables[tableName].NewRow();

                        row["TaxYear"] = detailLine.TaxYear;
                        // Period goes through Convert.ToInt32 before it is stored, so a value that
                        // cannot be converted throws here and triggers the rollback.
                        row["Period"] = Convert.ToInt32(detailLine.Period);
                        row["PayFrequency"] = detailLine.PayFrequency;
                        row["EmployeeNo"] = detailLine.EmployeeNo;
                        row["EmployeeCode"] = detailLine.EmployeeCode;
                        row["Surname"] = detailLine.Surname;
                        row["Forename1"] = detailLine.Forename1;
                        row["Forename2"] = detailLine.Forename2;
                        row["Initials"] = detailLine.Initials;
                        row["EmpStatus"] = detailLine.EmpStatus;
                        row["TaxPaid"] = detailLine.TaxPaid;
                        row["StudentLoan"] = detailLine.StudentLoan;
                        row["EmployeeNI"] = detailLine.EmployeeNI;
                        row["EmployerNI"] = detailLine.EmployerNI;
                        row["TaxPaidYTD"] = detailLine.TaxPaidYTD;
                        row["StudentLoanYTD"] = detailLine.StudentLoanYTD;
                        row["EmployeeNIYTD"] = detailLine.EmployeeNIYTD;
                        row["EmployerNIYTD"] = detailLine.EmployerNIYTD;
                        row["UGLoanTP"] = detailLine.UGLoanTP;
                        row["UGLoanYTD"] = detailLine.UGLoanYTD;
                        row["PGLoanTP"] = detailLine.PGLoanTP;
                        row["PGLoanYTD"] = detailLine.PGLoanYTD;
                        ds.Tables[tableName].Rows.Add(row);
                    }

                    OleDbCommandBuilder cb = new OleDbCommandBuilder(adapter);
                    adapter.AcceptChangesDuringUpdate = true;
                    adapter.Update(ds, tableName);

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));
                throw;
            }
            finally { transaction = null; DataAccess.CloseDataSet(ref ds); DataAccess.CloseAdapter(ref adapter); DataAccess.CloseReader(ref reader); DataAccess.CloseConnection(ref connection); }
        }

        /// <summary>
        /// Replaces the whole EYFPSReportData table, whatever taxYear is passed, with one row per
        /// detail line. It uses the same delete, fill, add and update steps as the methods above.
        /// Unlike them, it creates no OleDbCommandBuilder before calling Update, so the insert
        /// depends on whatever commands the adapter already has.
        /// </summary>
        public void CreateEYFPSReportData(EYFPSReportDetails eyfpsReportData, int taxYear)
        {
            OleDbConnection connection = null;
            OleDbDataAdapter adapter = null;
            OleDbTransaction transaction = null;
            DataSet ds = null;
            string tableName = "EYFPSReportData";
            try
            {
                if (DataAccess.OpenConnection(ref connection, RepoDBLocation, DBType.MainData))
                {
                    DataAccess.Update(connection, "DELETE * FROM " + tableName);

                    transaction = connection.BeginTransaction();

                    DataAccess.FillDataSet(connection, ref adapter, ref ds, "SELECT * FROM " + tableName,
                        tableName, transaction);

                    foreach (EYFPSReportDetailLine detailLine in eyfpsReportData.EYFPSReportDetailLines)
                    {
                        DataRow row = ds.Tables[tableName].NewRow();

                        // Shows the year as two zero-padded four-digit numbers joined by a slash.
                        // For example, a TaxYear of 5 becomes "0005/0006".
                        row["TaxYear"] = detailLine.TaxYear.ToString(@"0000") + "/" + (detailLine.TaxYear + 1).ToString(@"0000");
                        row["EmployeeCode"] = detailLine.EmployeeCode;
                        // Joins surname and forenames with spaces, and Trim removes only outer
                        // spaces. An empty Forename2 leaves no trailing space, but an empty
                        // Forename1 leaves a double space in the middle.
                        row["EmployeeName"] = (detailLine.Surname + " " + detailLine.Forename1 + " " + detailLine.Forename2).Trim();
                        row["TaxCode"] = detailLine.TaxCode;
                        row["TaxableGross"] = detailLine.TaxableGross;
                        row["TaxPaid"] = detailLine.TaxPaid;
                        row["StudentLoan"] = detailLine.StudentLoan;
                        row["PostgraduateLoan"] = detailLine.PostgraduateLoan;
                        row["SMP"] = detailLine.SMP;
                        row["SAP"] = detailLine.SAP;
                        row["SPP"] = detailLine.SPP;
                        row["ShPP"] = detailLine.ShPP;
                        row["SPBP"] = detailLine.SPBP;

                        row["GrossPension"] = detailLine.GrossPension;
                        row["NetPension"] = detailLine.NetPension;
                        row["BenefitsTaxed"] = detailLine.BenefitsTaxed;

                        row["AnnualPension"] = detailLine.AnnualPension;

                        // The NI figures come in four numbered groups, each with a rate, NI-able
                        // gross, employee and employer amounts, and AtLEL, LELtoPT and PTtoUEL
                        // bands. Column suffixes 1 to 4 match the detail line's properties one to
                        // one.
                        row["Class1ANICs"] = detailLine.Class1ANICs;
                        row["NIRate1"] = detailLine.NIRate1;
                        row["NIableGross1"] = detailLine.NIableGross1;
                        row["Employees1"] = detailLine.Employees1;
                        row["Employers1"] = detailLine.Employers1;

                        row["AtLEL1"] = detailLine.AtLEL1;
                        row["LELtoPT1"] = detailLine.LELtoPT1;
                        row["PTtoUEL1"] = detailLine.PTtoUEL1;

                        row["NIRate2"] = detailLine.NIRate2;
                        row["NIableGross2"] = detailLine.NIableGross2;
                        row["Employees2"] = detailLine.Employees2;
                        row["Employers2"] = detailLine.Employers2;

                        row["AtLEL2"] = detailLine.AtLEL2;
                        row["LELtoPT2"] = detailLine.LELtoPT2;
                        row["PTtoUEL2"] = detailLine.PTtoUEL2;

                        row["NIRate3"] = detailLine.NIRate3;
                        row["NIableGross3"] = detailLine.NIableGross3;
                        row["Employees3"] = detailLine.Employees3;
                        row["Employers3"] = detailLine.Employers3;

                        row["AtLEL3"] = detailLine.AtLEL3;
                        row["LELtoPT3"] = detailLine.LELtoPT3;
                        row["PTtoUEL3"] = detailLine.PTtoUEL3;

                        row["NIRate4"] = detailLine.NIRate4;
                        row["NIableGross4"] = detailLine.NIableGross4;
                        row["Employees4"] = detailLine.Employees4;
                        row["Employers4"] = detailLine.Employers4;

                        row["AtLEL4"] = detailLine.AtLEL4;
                        row["LELtoPT4"] = detailLine.LELtoPT4;
                        row["PTtoUEL4"] = detailLine.PTtoUEL4;

                        ds.Tables[tableName].Rows.Add(row);
                    }

                    // AcceptChangesDuringUpdate marks each row unchanged once it is written, so
                    // the DataSet holds no pending changes when it is closed.
                    adapter.AcceptChangesDuringUpdate = true;
                    adapter.Update(ds, tableName);

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }

                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name
                ));
                throw;
            }
            finally { transaction = null; DataAccess.CloseDataSet(ref ds); DataAccess.CloseAdapter(ref adapter); DataAccess.CloseConnection(ref connection); }
        }
    }
}
