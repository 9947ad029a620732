/*
 * Loads one employee's NI earnings for each period from the main OLE DB database into a list of
 * NIEarnings, with one entry per period and NI letter. The constructor stores the employee number
 * and then calls Load. Load clears the list, runs the query from BuildSQL and converts each row.
 * If a step fails, Load logs and rethrows the error, and the reader and connection are closed
 * either way. GetPeriodNIEarningsSql is a separate static builder for several employees. It merges
 * stored NI earnings with adjustments and falls back to payment rows where no stored earnings
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using System.Reflection;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// Inherits List&lt;NIEarnings&gt;, so callers read the results through the list itself.
    /// Loading uses the inherited Find to skip duplicates.
    /// </summary>
    internal class PeriodNIEarnings : List<NIEarnings>
    {
        #region Properties
        /// <summary>
        /// Employee's Employee number
        /// </summary>
        internal int EmployeeNo { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// EmployeeNo must be set before Load because BuildSQL and the duplicate check read it. A
        /// taxYear of 0 loads every period for the employee.
        /// </summary>
        public PeriodNIEarnings(string dbPath, int empNo, int taxYear = 0, int periodNo = 0)
        {
            EmployeeNo = empNo;
            Load(dbPath, taxYear, periodNo);
        }
        #endregion

        #region Private Methods
        private void Load(string dbPath, int taxYear, int periodNo)
        {
            OleDbConnection dbConnection = null;
            OleDbDataReader dbReader = null;
            string strSql = null;

            // Clear makes a repeat load replace the list rather than add to it.
            Clear();

            try
            {
                // If the connection or the reader does not open, the list stays empty and no
                // exception is raised.
                if (DataAccess.OpenConnection(ref dbConnection, dbPath, DBType.MainData))
                {
                    strSql = BuildSQL(periodNo, taxYear);

                    if (DataAccess.OpenReader(dbConnection, ref dbReader, strSql))
                    {
                        while (dbReader.Read())
                        {
                            int periodNumber = DataAccess.ReadDBInteger(dbReader["PayrunPeriodNo"]);

                            string NILetter = DataAccess.ReadDBString(dbReader["NICode"]);

                            // Rows arrive ordered by Counter and then LetterNo. For each period
                            // and NI letter only the first row read is kept, and later rows with
                            // the same pair are skipped.
                            if (Find(e => e.EmployeeNumber == EmployeeNo && e.PeriodNo == periodNumber && e.NILetter == NILetter) == null)
                            {
                                NIEarnings nito = new NIEarnings();
                                nito.EmployeeNumber = EmployeeNo;
                                nito.PeriodNo = periodNumber;
                                // Integer division by 1000 gives the tax year, so period 2024012
                                // gives TaxYear 2024. BuildSQL uses the same thousands layout for
                                // its range.
                                nito.TaxYear = periodNumber / 1000;
                                nito.NILetter = NILetter;
                                // NIEarnings1E is not read here and keeps its constructor value of
                                // 0.
                                nito.GrossNIable = DataAccess.ReadDBDouble(dbReader["GrossNIAbleTP"]);
                                nito.NIEarnings1A = DataAccess.ReadDBDouble(dbReader["NIEarnings1aTP"]);
                                nito.NIEarnings1B = DataAccess.ReadDBDouble(dbReader["NIEarnings1bTP"]);
                                nito.NIEarnings1C = DataAccess.ReadDBDouble(dbReader["NIEarnings1cTP"]);
                                nito.NIEarnings1D = DataAccess.ReadDBDouble(dbReader["NIEarnings1dTP"]);
                                nito.EmployeeNI = DataAccess.ReadDBDouble(dbReader["EmployeeNITP"]);
                                nito.EmployersNI = DataAccess.ReadDBDouble(dbReader["EmployerNITP"]);
                                nito.Scon = DataAccess.ReadDBString(dbReader["SconNo"]);

                                Add(nito);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, e, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name));
                // throw; keeps the original stack trace. The finally block still closes the reader
                // and the connection.
                throw;
            }
            finally
            {
                DataAccess.CloseReader(ref dbReader);
                DataAccess.CloseConnection(ref dbConnection);
                strSql = null;
            }
        }

        /// <summary>
        /// The bounds are exclusive: taxYear 2024 keeps PayrunPeriodNo from 2024001 to 2024999.
        /// taxYear 0 only requires PayrunPeriodNo &gt; 0, so every tax year is returned. EmployeeNo
        /// is written into the SQL text as a number.
        /// </summary>
        private string BuildSQL(int periodNo, int taxYear)
        {
            string sql = " SELECT EmployeePayments.PayrunPeriodNo, NIEarnings1bTP, NIEarnings1cTP, NIEarnings1aTP, NIEarnings1dTP,  " +
                    " EmployeeNITP, EmployerNITP, GrossNIAbleTP, NICode, EmployeePayments.SconNo  FROM (EmployeePayments LEFT JOIN NIAdjustments ON  " +
                    " (EmployeePayments.PayrunPeriodNo = NIAdjustments.PeriodNo) AND  (EmployeePayments.EmployeeNo = NIAdjustments.EmployeeNo))  LEFT JOIN NIEarningsSplit ON  " +
                    " (EmployeePayments.EmployeeNo = NIEarningsSplit.EmployeeNo) AND  (EmployeePayments.PayrunPeriodNo = NIEarningsSplit.PeriodNo) " +
                    " WHERE EmployeePayments.EmployeeNo = " + EmployeeNo + " AND PayrunPeriodNo > " + (taxYear * 1000) +
                    (taxYear > 0 ? " AND PayrunPeriodNo < " + ((taxYear + 1) * 1000) : "") + " ORDER BY Counter, NIEarningsSplit.LetterNo";
            return (sql);
        }

        /// <summary>
        /// Builds one UNION query for a list of employee numbers. The first SELECT reads
        /// EmployeeNIEarnings rows per letter and uses NIAdjustments values where an adjustment row
        /// joins. The second SELECT reads EmployeePayments rows that have no matching
        /// EmployeeNIEarnings row and applies the same substitutions. Both parts must keep the same
        /// column order, because UNION lines up columns by position and takes their names from the
        /// first SELECT.
        /// </summary>
        internal static string GetPeriodNIEarningsSql(int periodNo, int taxYear, List<int> employees)
        {

            StringBuilder sql      = new StringBuilder();
            StringBuilder backupSql = new StringBuilder();

            sql.Append("SELECT EmployeeNIEarnings.EmployeeNo, EmployeeNIEarnings.PeriodNo, EmployeeNIEarnings.LetterNo as LetterNo ");
            // Adjusted and UserAdjusted are aliases defined further down this SELECT. Adjusted is
            // true when an NIAdjustments row joined, because NewNICode is then not null. The
            // letter is replaced only when the adjusted code is also not empty.
            sql.Append(", IIF(Adjusted and (NIAdjustments.NewNICode <> ''), NIAdjustments.NewNICode, EmployeeNIEarnings.NILetter) as NILetter ");
            // Only gross NI-able pay follows UserAdjusted, which needs UserAlteredData to be
            // present and true. The other amounts follow Adjusted.
            sql.Append(", IIF(UserAdjusted, NIAdjustments.NewGrossNIAble, EmployeeNIEarnings.GrossNIAble) as GrossNIAble ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1a, EmployeeNIEarnings.Earnings1a) as Earnings1a ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1b, EmployeeNIEarnings.Earnings1b) as Earnings1b ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1c, EmployeeNIEarnings.Earnings1c) as Earnings1c ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1d, EmployeeNIEarnings.Earnings1d) as Earnings1d ");
            // In neither part is Earnings1e taken from NIAdjustments.
            sql.Append(", EmployeeNIEarnings.Earnings1e as Earnings1e ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewEmployeeNI, EmployeeNIEarnings.EmployeesNI) as EmployeesNI ");
            sql.Append(", IIF(Adjusted, NIAdjustments.NewEmployerNI, EmployeeNIEarnings.EmployersNI) as EmployersNI ");
            sql.Append(", (not ISNULL(NIAdjustments.NewNICode)) as Adjusted ");
            sql.Append(", ((not ISNULL(NIAdjustments.UserAlteredData)) and (NIAdjustments.UserAlteredData = True)) as UserAdjusted ");
            sql.Append(" FROM (EmployeeNIEarnings  INNER JOIN EmployeePayments ON (EmployeePayments.EmployeeNo = EmployeeNIEarnings.EmployeeNo) ");
            sql.Append("                            AND (EmployeePayments.PayRunPeriodNo = EmployeeNIEarnings.PeriodNo)) ");
            sql.Append(" LEFT OUTER JOIN NIAdjustments ON (EmployeeNIEarnings.EmployeeNo = NIAdjustments.EmployeeNo) ");
            sql.Append("                              AND (EmployeeNIEarnings.PeriodNo = NIAdjustments.PeriodNo) ");
            sql.Append("                              AND (EmployeeNIEarnings.LetterNo = NIAdjustments.LetterNo) ");
            sql.Append(" WHERE EmployeeNIEarnings.EmployeeNo IN (");
            sql.Append(string.Join(",", employees) + ") ");

            backupSql.Append("SELECT EmployeePayments.EmployeeNo, EmployeePayments.PayRunPeriodNo, EmployeePayments.LetterNo as LetterNo ");
            backupSql.Append(", IIF(Adjusted and (NIAdjustments.NewNICode <> ''), NIAdjustments.NewNICode, EmployeePayments.NICode) as NILetter ");
            backupSql.Append(", IIF(UserAdjusted, NIAdjustments.NewGrossNIAble, EmployeePayments.GrossNIAbleTP) as GrossNIAble ");
            backupSql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1a, EmployeePayments.NIEarnings1aTP), IIF(Adjusted, NIAdjustments.NewNIEarnings1b, EmployeePayments.NIEarnings1bTP) ");
            backupSql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1c, EmployeePayments.NIEarnings1cTP) ");
            backupSql.Append(", IIF(Adjusted, NIAdjustments.NewNIEarnings1d, EmployeePayments.NIEarnings1dTP), EmployeePayments.NIEarnings1eTP ");
            backupSql.Append(", IIF(Adjusted, NIAdjustments.NewEmployeeNI, EmployeePayments.EmployeeNITP), IIF(Adjusted, NIAdjustments.NewEmployerNI, EmployeePayments.EmployerNITP) ");
            backupSql.Append(", (not ISNULL(NIAdjustments.NewNICode)) as Adjusted ");
            backupSql.Append(", ((not ISNULL(NIAdjustments.UserAlteredData)) and (NIAdjustments.UserAlteredData = True)) as UserAdjusted ");
            backupSql.Append(" FROM (EmployeePayments LEFT OUTER JOIN NIAdjustments ON (NIAdjustments.EmployeeNo = EmployeePayments.EmployeeNo) ");
            backupSql.Append("                              AND (NIAdjustments.PeriodNo = EmployeePayments.PayRunPeriodNo) ");
            backupSql.Append("                              AND (NIAdjustments.LetterNo = EmployeePayments.LetterNo))");
            backupSql.Append(" LEFT OUTER JOIN EmployeeNIEarnings ON (EmployeeNIEarnings.EmployeeNo = EmployeePayments.EmployeeNo) ");
            backupSql.Append("                                   AND (EmployeeNIEarnings.PeriodNo = EmployeePayments.PayRunPeriodNo) ");
            backupSql.Append("                                   AND (EmployeeNIEarnings.LetterNo = EmployeePayments.LetterNo) ");
            // This null test keeps only payment rows with no matching EmployeeNIEarnings row. The
            // first half inner-joins those same tables, so the two halves never return the same
            // employee, period and letter.
            backupSql.Append(" WHERE EmployeeNIEarnings.EmployeeNo is null ");
            backupSql.Append(" AND  EmployeePayments.EmployeeNo IN (");
            backupSql.Append(string.Join(",", employees) + ")");

            // The filters are added after both IN lists, so each part gets its own AND clause. A
            // periodNo or taxYear of 0 or less adds no filter.
            if (periodNo > 0)
            {
                sql.Append(" AND EmployeeNIEarnings.PeriodNo = " + periodNo);
                backupSql.Append(" AND EmployeePayments.PayRunPeriodNo = " + periodNo);
            }

            if (taxYear > 0)
            {
                // The C# "\\" puts a single backslash into the SQL, which is Jet SQL integer
                // division. So PeriodNo 2024012 \ 1000 = 2024 matches taxYear 2024.
                sql.Append(" AND EmployeeNIEarnings.PeriodNo  \\ 1000 = " + taxYear);
                backupSql.Append(" AND EmployeePayments.PayRunPeriodNo \\ 1000 = " + taxYear);
            }

            // Order By after the UNION sorts the combined rows by the LetterNo alias of the first
            // SELECT.
            sql.Append(" UNION " + backupSql.ToString());
            sql.Append(" Order By LetterNo ");

            return sql.ToString();
        }

        #endregion
    }
}
