/*
 * Rebuilds report tables in the main-data OleDb database from in-memory report detail objects,
 * with one public method per report. Each method opens a connection to RepoDBLocation and empties
 * its table with a DELETE. It then begins a transaction, fills a DataSet from the now-empty table
 * to get its columns, adds one DataRow per detail line, writes the new rows back through the
 * adapter and commits. A failure after the transaction has started rolls it back; every caught
 * failure is logged with the class and method name and rethrown, and a finally block releases the
 * DataSet, adapter and connection through the DataAccess helpers. The methods share no state
 * beyond RepoDBLocation, and each one replaces the whole contents of its own table.
 */
using System;
using ReportEngine.Common.Enums;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Logging;
using System.Reflection;

namespace ReportEngine.Common.Database
{
    public partial class DatabaseAdmin
    {

        #region create the report data

        /// <summary>
        /// Writes one FasterPayments row per detail line, with the three name parts joined into a
        /// single EmployeeName column. If OpenConnection returns false the whole body is skipped,
        /// no exception reaches the caller, and the table keeps whatever rows it already had.
        /// </summary>
        public void CreateFasterPaymentsReportData(FasterPaymentsReportDetails fasterPaymentsReportData)
        {
            OleDbConnection conn = null;
            OleDbDataAdapter ada = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            // The same string is used in the SQL text, as the DataSet table name, for the
            // ds.Tables lookups and for ada.Update, so all of these must agree exactly.
            string sTbl = "FasterPayments";

            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    // The table is emptied before BeginTransaction is called, so this DELETE is
                    // not part of the transaction that the Commit and Rollback below act on. The
                    // DELETE * form is Access SQL syntax.
                    DataAccess.Update(conn, "DELETE * FROM " + sTbl, null, null);

                    // trans stays null until this point. The catch block relies on that to tell
                    // whether there is anything to roll back.
                    trans = conn.BeginTransaction();

                    // After the delete, the SELECT returns no rows, so the fill mainly gives ds a
                    // table with the right columns for NewRow and the column-name indexers. The
                    // transaction is passed because OleDb refuses to run a command on a connection
                    // with a pending local transaction unless that command carries it.
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    // An empty line collection still commits, which leaves the table empty. A null
                    // collection throws in the foreach and goes to the catch block after the
                    // delete has already run.
                    foreach (FasterPaymentsReportDetailLine fp in fasterPaymentsReportData.FasterPaymentsReportDetailLines)
                    {
                        // NewRow gives a detached row whose values start at each column's default,
                        // which is DBNull unless a default is set. Any column name below that the
                        // table lacks throws ArgumentException and aborts the batch.
                        DataRow dr = ds.Tables[sTbl].NewRow();

                        dr["PayFrequency"] = fp.PayFrequency;
                        dr["EmployeeCode"] = fp.EmployeeCode;
                        // Empty parts leave their separating spaces behind, and Trim removes only
                        // the outer ones. For example, "Smith", "Ann", "" gives "Smith Ann ",
                        // which trims to "Smith Ann", but "Smith", "", "Jo" keeps the double inner
                        // space in "Smith  Jo".
                        dr["EmployeeName"] = (fp.Surname + " " + fp.Forename1 + " " + fp.Forename2).Trim();
                        dr["SortCode"] = fp.Sortcode;
                        dr["AccountNumber"] = fp.AccountNumber;
                        dr["SourceAccount"] = fp.SourceAccount;
                        dr["AccountChanged"] = fp.AccountChanged;
                        dr["Amount"] = fp.Amount;
                        dr["DateSubmitted"] = fp.DateSubmitted;

                        // Rows.Add marks the row as Added, which is what makes ada.Update issue an
                        // INSERT for it. Nothing reaches the database until Update runs.
                        ds.Tables[sTbl].Rows.Add(dr);
                    }

                    // With this flag true, each row is reset to Unchanged once it has been
                    // written, so the same rows are not sent twice if the DataSet were updated
                    // again.
                    ada.AcceptChangesDuringUpdate = true;
                    // Inserts run through the adapter within the transaction. If any row fails,
                    // Update throws, and the catch block rolls back the rows already inserted in
                    // this batch.
                    ada.Update(ds, sTbl);
                    // The inserts become permanent only here, after every row has been written
                    // successfully.
                    trans.Commit();
                }

            }
            catch (Exception ex)
            {

                // trans is still null when OpenConnection, the DELETE or BeginTransaction fails,
                // and then there is no rollback.
                if (trans != null)
                {
                    // If Rollback itself throws, that exception replaces ex, and the log call and
                    // rethrow below do not run.
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                // A bare throw keeps the original stack trace, so the caller sees where the
                // failure really happened, after it has been logged here.
                throw;
            }
            finally
            {
                trans = null;
                // The finally block runs on every path. When OpenConnection returned false,
                // FillDataSet never ran, so ds and ada are still null when they reach these close
                // helpers.
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseConnection(ref conn);
            }
        }

        /// <summary>
        /// Copies each monthly P30 line into P30Summary column for column. No figure, including
        /// NetNI and TotalDue, is computed here; all are taken from the line as supplied.
        /// </summary>
        public void CreateP30SummaryReportData(P30SummaryReportDetails p30SummaryReportData)
        {
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "P30Summary";

            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    // The DELETE text is kept in sExec before it is executed, and it empties the
                    // whole table ahead of the transaction.
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    // The transaction-bound fill of the empty table supplies the columns for the
                    // month rows added below.
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    // Each line becomes one row, so the number of month rows written equals the
                    // number of lines in P30SummaryReportDetailLines.
                    foreach (P30SummaryReportDetailLine p30 in p30SummaryReportData.P30SummaryReportDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["MonthName"] = p30.MonthName;
                        nr["MonthNo"] = p30.MonthNo;
                        nr["PAYE"] = p30.PAYE;
                        nr["StudentLoan"] = p30.StudentLoan;
                        nr["NetTax"] = p30.NetTax;
                        nr["NIees"] = p30.NIees;
                        nr["NIers"] = p30.NIers;
                        nr["GrossNI"] = p30.GrossNI;
                        nr["SMP"] = p30.SMP;
                        nr["SAP"] = p30.SAP;
                        nr["SPP"] = p30.SPP;
                        nr["ShPP"] = p30.ShPP;
                        nr["SPBP"] = p30.SPBP;
                        nr["SNCP"] = p30.SNCP;
                        nr["SSP"] = p30.SSP;
                        nr["EmpAllow"] = p30.EmpAllow;
                        nr["AppLevy"] = p30.AppLevy;
                        nr["NetNI"] = p30.NetNI;
                        nr["TotalDue"] = p30.TotalDue;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }


                    // builder1 is not referred to again. Constructing it with ada registers it
                    // with the adapter, which lets ada.Update generate INSERT commands from the
                    // SELECT's schema, so it has to exist before Update is called.
                    OleDbCommandBuilder builder1 = new OleDbCommandBuilder(ada);
                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    // Commit comes only after every month row has been inserted, so a failure
                    // partway through leaves none of this batch's rows.
                    trans.Commit();
                }


            }

            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        /// <summary>
        /// Copies furlough reclaim lines into FurloughReclaim, keeping Surname, Forename1 and
        /// Forename2 in separate columns. Amounts, hours, dates and the PeriodSpansMonth flag are
        /// stored exactly as the line supplies them.
        /// </summary>
        public void CreateFurloughReportData(FurloughReclaimReportDetails furloughReportData)
        {
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "FurloughReclaim";

            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    // The fill of the now-empty table provides the column set that the twenty
                    // assignments below rely on.
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (FurloughReclaimReportDetailLine fur in furloughReportData.FurloughReclaimReportDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = fur.EmployeeNo;
                        nr["PeriodNumber"] = fur.PeriodNumber;
                        nr["EmployeeCode"] = fur.EmployeeCode;
                        nr["Surname"] = fur.Surname;
                        nr["Forename1"] = fur.Forename1;
                        nr["Forename2"] = fur.Forename2;
                        nr["NINumber"] = fur.NINumber;
                        nr["FurloughPayment"] = fur.FurloughPayment;
                        nr["FurloughTopup"] = fur.FurloughTopup;
                        nr["EmployerPension"] = fur.EmployerPension;
                        nr["EmployerNI"] = fur.EmployerNI;
                        nr["FurloughReclaim"] = fur.FurloughReclaim;
                        nr["NIReclaim"] = fur.NIReclaim;
                        nr["PensionReclaim"] = fur.PensionReclaim;
                        nr["TotalReclaim"] = fur.TotalReclaim;
                        nr["FurloughStartDate"] = fur.FurloughStartDate;
                        nr["FurloughEndDate"] = fur.FurloughEndDate;
                        nr["FurloughHours"] = fur.FurloughHours;
                        nr["PartTimeHours"] = fur.PartTimeHours;
                        // A value whose type the column cannot take throws here, before any row
                        // has been written, and the catch block then rolls back the still-empty
                        // transaction.
                        nr["PeriodSpansMonth"] = fur.PeriodSpansMonth;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }


                    // As in the P30 method, the builder only needs to exist and be attached to ada
                    // before Update, and it generates the INSERT from the fill's schema without
                    // any quoting set.
                    OleDbCommandBuilder builder1 = new OleDbCommandBuilder(ada);
                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    trans.Commit();
                }


            }

            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //Added for WPR Contribution Schedule
        public void CreateWPRContribReportData(WPRContribData wprContribReportData)
        {
            // Fills NESTContributionSchedule from WPR contribution lines, mapping property names
            // onto shorter column names, such as EmployeeCode to Code, PensionableEarnings to
            // Pensionable and IsExcluded to Excluded.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            // The brackets are part of the string, so the SQL uses a quoted identifier, and the
            // DataSet table name, the lookups and the Update call all use the bracketed text as
            // well.
            string sTbl = "[NESTContributionSchedule]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (WPRContribDetailLine contrib in wprContribReportData.WPRContribDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = contrib.EmployeeNo;
                        nr["Code"] = contrib.EmployeeCode;
                        nr["Name"] = contrib.Name;
                        nr["NINumber"] = contrib.EmployeeNINumber;
                        // Pensionable earnings and the employer and employee contributions are
                        // copied as given; nothing is totalled or recalculated here.
                        nr["Pensionable"] = contrib.PensionableEarnings;
                        nr["ErsContr"] = contrib.EmployerContributions;
                        nr["EesContr"] = contrib.EmployeeContributions;
                        nr["Reason"] = contrib.ReasonForReducedPayment;
                        nr["Date"] = contrib.PartialPaymentDate;
                        nr["NIRate"] = contrib.EmployeeNIRate;
                        nr["FundNo"] = contrib.FundNo;
                        nr["Excluded"] = contrib.IsExcluded;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    //needed to use quote identifiers as Name is a reserved word
                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // Both quote characters are set before the Update below, because the builder
                    // generates its INSERT text when Update first needs it and will not accept
                    // quote changes after that. Bracketing lets columns such as Name and Date
                    // appear in the generated statement.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    // Commit runs only after every contribution row has been inserted.
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //Added for WPR Exclude
        public void CreateWPRExcludeReportData(WPRExcludeData wprExcludeReportData)
        {
            // Fills WPRExclude with five columns per line, storing AEDate as AutoEnrolDate and
            // ExcludeUntilDate as ExcludedUntil, with no checks on the dates.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "[WPRExclude]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    // The fill runs inside the transaction on the table just emptied, giving the
                    // five-column schema the rows below depend on.
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (WPRExcludeDetailLine excl in wprExcludeReportData.WPRExcludeDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["Code"] = excl.EmployeeCode;
                        nr["Name"] = excl.Name;
                        nr["NINumber"] = excl.EmployeeNINumber;
                        nr["AutoEnrolDate"] = excl.AEDate;
                        nr["ExcludedUntil"] = excl.ExcludeUntilDate;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    //needed to use quote identifiers as Name is a reserved word
                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // The brackets let the generated INSERT name the Name column. They must be set
                    // before Update generates the command.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //Added for WPR Enrol
        public void CreateWPREnrolReportData(WPREnrolData wprEnrolReportData)
        {
            // Fills NESTEnrollingWorkers from enrolment lines, storing PensionGroup in a column
            // called Group and PaySource in PaymentSource.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "[NESTEnrollingWorkers]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (WPREnrolDetailLine enrl in wprEnrolReportData.WPREnrolDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["Code"] = enrl.EmployeeCode;
                        nr["Name"] = enrl.Name;
                        nr["NINumber"] = enrl.EmployeeNINumber;
                        nr["StartDate"] = enrl.StartDate;
                        nr["EnrolmentType"] = enrl.EnrolmentType;
                        // Group, like Name, is an SQL keyword, which is another reason the builder
                        // below has to bracket column names.
                        nr["Group"] = enrl.PensionGroup;
                        nr["PaymentSource"] = enrl.PaySource;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    //needed to use quote identifiers as Name is a reserved word
                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // The quote characters are set before Update so that the generated INSERT
                    // wraps Name and Group in brackets.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        /// <summary>
        /// Writes QuickReport rows, each with ten generic column slots that hold either text or a
        /// number, plus a grouping field, a payroll date and a period number.
        /// </summary>
        public void CreateQuickReportData(QuickReportData quickRepData)
        {
            OleDbConnection conn = null;
            OleDbDataAdapter ada = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "QuickReport";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (QuickReportDetailLine qrl in quickRepData.QuickReportDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = qrl.EmployeeNo;
                        // The IsText flag is stored with each slot so the reader knows which value
                        // column to use, and only that column is filled. For example,
                        // Column1IsText true with "Sales" sets Column1Text, while false with 12.5
                        // sets Column1Numeric; the unused column keeps its default.
                        nr["Column1IsText"] = qrl.Column1IsText;
                        if (qrl.Column1IsText)
                        {
                            // Empty text is not written, so the column keeps its default, usually
                            // DBNull, instead of storing an empty string.
                            if (qrl.Column1Text != "") nr["Column1Text"] = qrl.Column1Text;
                        }
                        else nr["Column1Numeric"] = qrl.Column1Numeric;
                        nr["Column2IsText"] = qrl.Column2IsText;
                        if (qrl.Column2IsText)
                        {
                            if (qrl.Column2Text != "") nr["Column2Text"] = qrl.Column2Text;
                        }
                        else nr["Column2Numeric"] = qrl.Column2Numeric;
                        nr["Column3IsText"] = qrl.Column3IsText;
                        if (qrl.Column3IsText)
                        {
                            if (qrl.Column3Text != "") nr["Column3Text"] = qrl.Column3Text;
                        }
                        else nr["Column3Numeric"] = qrl.Column3Numeric;
                        nr["Column4IsText"] = qrl.Column4IsText;
                        if (qrl.Column4IsText)
                        {
                            if (qrl.Column4Text != "") nr["Column4Text"] = qrl.Column4Text;
                        }
                        else nr["Column4Numeric"] = qrl.Column4Numeric;
                        nr["Column5IsText"] = qrl.Column5IsText;
                        if (qrl.Column5IsText)
                        {
                            if (qrl.Column5Text != "") nr["Column5Text"] = qrl.Column5Text;
                        }
                        else nr["Column5Numeric"] = qrl.Column5Numeric;
                        nr["Column6IsText"] = qrl.Column6IsText;
                        if (qrl.Column6IsText)
                        {
                            if (qrl.Column6Text != "") nr["Column6Text"] = qrl.Column6Text;
                        }
                        else nr["Column6Numeric"] = qrl.Column6Numeric;
                        nr["Column7IsText"] = qrl.Column7IsText;
                        if (qrl.Column7IsText)
                        {
                            if (qrl.Column7Text != "") nr["Column7Text"] = qrl.Column7Text;
                        }
                        else nr["Column7Numeric"] = qrl.Column7Numeric;
                        nr["Column8IsText"] = qrl.Column8IsText;
                        if (qrl.Column8IsText)
                        {
                            if (qrl.Column8Text != "") nr["Column8Text"] = qrl.Column8Text;
                        }
                        else nr["Column8Numeric"] = qrl.Column8Numeric;
                        nr["Column9IsText"] = qrl.Column9IsText;
                        if (qrl.Column9IsText)
                        {
                            if (qrl.Column9Text != "") nr["Column9Text"] = qrl.Column9Text;
                        }
                        else nr["Column9Numeric"] = qrl.Column9Numeric;
                        // The tenth slot follows the same rule as the other nine, and
                        // Column10IsText is always stored even when the chosen value column stays
                        // empty.
                        nr["Column10IsText"] = qrl.Column10IsText;
                        if (qrl.Column10IsText)
                        {
                            if (qrl.Column10Text != "") nr["Column10Text"] = qrl.Column10Text;
                        }
                        else nr["Column10Numeric"] = qrl.Column10Numeric;

                        nr["GroupOn"] = qrl.GroupOn;
                        // GroupOn is always stored, but GroupOnName is written only when it is
                        // non-empty, by the same rule as the text slots.
                        if (qrl.GroupOnName != "") nr["GroupOnName"] = qrl.GroupOnName;

                        // Convert.ToDateTime parses the string using the current culture, so the
                        // same text can give different dates on machines with different regional
                        // settings. An unparseable string throws FormatException, which aborts the
                        // loop and rolls back every row of this batch.
                        if (qrl.PayrollDate != "") nr["PayrollDate"] = Convert.ToDateTime(qrl.PayrollDate);
                        nr["PeriodNo"] = qrl.PeriodNo;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    // The builder is attached without quote characters, so the generated INSERT
                    // uses the QuickReport column names unquoted.
                    OleDbCommandBuilder builder1 = new OleDbCommandBuilder(ada);
                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    // Commit runs only after all detail lines have been inserted, so the report
                    // table is never left half-filled by this method.
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //Added for Directors End of Year Scehdule
        public void CreateDEOData(DEOScheduleData DEOReportData)
        {
            // Fills DEOs with thirteen values per schedule line, including the tax year and
            // period, the pay range from PayFrom to PayTo, and both the paid and standard amounts.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "[DEOs]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    // The fill of the emptied table, bound to the transaction, provides the
                    // columns for the thirteen assignments below.
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (DEOScheduleDetailLine DEOLine in DEOReportData.DEOScheduleDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = DEOLine.EmployeeNo;
                        nr["PeriodNo"] = DEOLine.PeriodNo;
                        nr["CSARefNumber"] = DEOLine.CSARefNumber;
                        nr["AmountPaid"] = DEOLine.AmountPaid;
                        nr["Reason1"] = DEOLine.Reason1;
                        nr["Reason2"] = DEOLine.Reason2;
                        nr["TaxYear"] = DEOLine.TaxYear;
                        nr["TaxPeriod"] = DEOLine.TaxPeriod;
                        nr["PayFrequency"] = DEOLine.PayFrequency;
                        nr["PayFrom"] = DEOLine.PayFrom;
                        nr["PayTo"] = DEOLine.PayTo;
                        nr["StandardAmount"] = DEOLine.StandardAmount;
                        nr["LongReason"] = DEOLine.LongReason;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // Column names are bracketed in the generated INSERT, and the quote characters
                    // are set before Update produces that command.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //Added for Directors End of Year Scehdule
        public void CreateDEAData(DEAScheduleData DEAReportData)
        {
            // Fills DEAs with nine values per schedule line, covering the period and payment
            // details, two reason codes, the long reason text and the amount paid.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "[DEAs]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (DEAScheduleDetailLine DEALine in DEAReportData.DEAScheduleDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = DEALine.EmployeeNo;
                        nr["PeriodNo"] = DEALine.PeriodNo;
                        nr["TaxPeriod"] = DEALine.TaxPeriod;
                        nr["PayFrequency"] = DEALine.PayFrequency;
                        nr["PaymentDate"] = DEALine.PaymentDate;
                        nr["Reason1"] = DEALine.Reason1;
                        nr["Reason2"] = DEALine.Reason2;
                        nr["LongReason"] = DEALine.LongReason;
                        nr["AmountPaid"] = DEALine.AmountPaid;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // As in the other schedule methods, bracketing is set up before Update
                    // generates the INSERT command.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    // Commit runs after all DEA rows have been inserted.
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }

        //DEA End of Year Scehdule
        public void CreateDEAMissingData(DEAScheduleMissingData DEAMissingReportData)
        {
            // Fills DEAMissingDetails with one EmployeeNo and MissingData pair per line, and
            // writes no other columns.
            OleDbConnection conn = null;
            OleDbDataReader dr = null;
            OleDbDataAdapter ada = null;
            OleDbCommandBuilder builder = null;
            OleDbTransaction trans = null;

            DataSet ds = null;
            string sExec = "";
            string sTbl = "[DEAMissingDetails]";


            try
            {
                if (DataAccess.OpenConnection(ref conn, this.RepoDBLocation, DBType.MainData))
                {
                    sExec = "DELETE * FROM " + sTbl;
                    DataAccess.Update(conn, sExec, null, null);

                    trans = conn.BeginTransaction();
                    DataAccess.FillDataSet(conn, ref ada, ref ds, "SELECT * FROM " + sTbl, sTbl, trans);

                    foreach (DEAScheduleMissingDetailLine DEAMissingLine in DEAMissingReportData.DEAScheduleMissingDetailLines)
                    {
                        DataRow nr = ds.Tables[sTbl].NewRow();

                        nr["EmployeeNo"] = DEAMissingLine.EmployeeNo;
                        nr["MissingData"] = DEAMissingLine.MissingData;

                        ds.Tables[sTbl].Rows.Add(nr);
                    }

                    builder = new OleDbCommandBuilder(ada);
                    // Set the QuotePrefix and QuoteSuffix properties.
                    builder.QuotePrefix = "[";
                    // The quote characters are set before Update, matching the other bracketed
                    // tables.
                    builder.QuoteSuffix = "]";

                    ada.AcceptChangesDuringUpdate = true;
                    ada.Update(ds, sTbl);
                    // Commit makes the missing-details rows permanent only after every line has
                    // been inserted.
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {

                if (trans != null)
                {
                    trans.Rollback();
                }
                //Log the error.
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                throw;
            }
            finally
            {
                trans = null;
                builder = null;
                DataAccess.CloseDataSet(ref ds);
                DataAccess.CloseAdapter(ref ada);
                DataAccess.CloseReader(ref dr);
                DataAccess.CloseConnection(ref conn);
            }
        }


        #endregion

        #region helpers

        //Maximum allowed date for SQL server differs!, so
        //to avoid errors for NULL or invalid dates in the database send back a standard date
        //which is at least in range, it won't matter if it's a bad date (e.g. exit date for current employee)
        //as far as AE is concerned this will give the correct outcome
        private string ValidDateForAE(string dbDateValue)
        {
            // Returns a fixed time-only string in place of null, "0" or unparseable input, and
            // returns any other input unchanged rather than reformatted. For example, "0" and
            // "abc" both give "00:00:00", while a parseable date string comes back exactly as it
            // was passed in.
            string standardValue = "00:00:00";
            if (dbDateValue == null) return standardValue;
            // "0" is checked on its own before parsing, so that value is always replaced by the
            // standard value rather than depending on what TryParse makes of it.
            if (dbDateValue == "0") return standardValue;
            DateTime date;
            // TryParse uses the current culture, so whether a given string counts as a valid date
            // depends on the machine's regional settings.
            if (!DateTime.TryParse(dbDateValue, out date)) return standardValue;
            // The original text is returned as it was given, not the parsed DateTime, so its
            // format passes through unchanged.
            return dbDateValue;
        }

        #endregion
    }
}
