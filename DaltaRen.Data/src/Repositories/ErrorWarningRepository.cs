/*
 * Reads and maps error and warning rows, filtered by tax year, pay frequency, pay period, company
 * list or run batch. Each query method has two paths. With a data provider, it builds a filter
 * string or a named count query through the query builder, reads a DataTable, maps each row with
 * MakeFromDataRow and, where a company list is given, filters by company on the client. Without a
 * provider, it applies the conditions with LINQ to the in-memory items from Get and uses InPeriod
 * for the period match. The count methods sum totals per company instead of mapping rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.Extensions;

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    /// Data access repository for error warnings
    /// </summary>
    public class ErrorWarningRepository : BaseRepository<ErrorWarning>, IErrorWarningRepository
    {
        public ErrorWarningRepository(IProvider dataProvider, IQueryBuilder queryBuilder) : base(dataProvider, queryBuilder)
        {
            
        }

        #region IErrorWarningRepository
        public int CreateItem(ErrorWarning item)
        {
            return this.Create(item);
        }

        public bool DeleteItem(int id)
        {
            return this.Delete(id);
        }

        public ErrorWarning GetItem(int id)
        {
            return this.Get(id);
        }

        public IEnumerable<ErrorWarning> GetItems()
        {
            return this.Get();
        }

        public IEnumerable<ErrorWarning> GetItems(Dictionary<string, object> parameters)
        {
            return this.Get(parameters);
        }

        public void UpdateItem(ErrorWarning item)
        {
            this.Update(item);
        }
        #endregion

        #region Data access methods
        /// <summary>
        /// The named ErrorsCount query must return CompanyID and ErrorCount columns. A row with a
        /// null CompanyID is added whatever CompanyIDs holds, and any other row is added only if
        /// its company is in the list. For example, with rows (null, 3), (5, 2) and (7, 4) and
        /// CompanyIDs {5}, the count is 3 + 2 = 5. An empty or null result gives 0. ErrorCount must
        /// be stored as Int32, because unboxing another numeric type throws.
        /// </summary>
        public int GetErrorCount(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs)
        {
            int Count = 0;

            if (this.dataProvider != null)
            {
                // TaxYear, PayFrequency and PayPeriod go to the builder as arguments, but
                // CompanyIDs is not sent, so the company filter happens in the loop below.
                QueryDefinition read = this.queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.ErrorsCount, TaxYear, PayFrequency, PayPeriod);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null && returnData.Rows.Count > 0)
                {
                    foreach (DataRow dr in returnData.Rows)
                    {
                        if (dr["CompanyID"] == DBNull.Value)
                            Count += (Int32)dr["ErrorCount"];
                        else
                        {
                            int CompanyID = (Int32)dr["CompanyID"];
                            if (Array.IndexOf(CompanyIDs, CompanyID) >= 0)
                                Count += (Int32)dr["ErrorCount"];
                        }
                    }
                }
            }
            else
                // In memory: the stored rows the named query counts.
                Count = Get().Count(e => e.IsError && !e.IsResolved && InPeriod(e, TaxYear, PayFrequency, PayPeriod) && (!e.CompanyID.HasValue || Array.IndexOf(CompanyIDs, e.CompanyID) >= 0));

            return Count;
        }

        /// <summary>
        /// Reads only resolved rows of the period. Unlike GetErrors and GetWarnings, this method
        /// drops a row with a null CompanyID, because Array.IndexOf compares the boxed null against
        /// the int array and never finds it. For PayFrequency 'M' and PayPeriod 4, the filter ends
        /// with PayFrequency='M' and PayPeriod=4.
        /// </summary>
        public IEnumerable<ErrorWarning> GetErrorsAndWarnings(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs)
        {
            List<ErrorWarning> list = new List<ErrorWarning>();

            if (this.dataProvider != null)
            {
                // The values are written straight into the filter text, with the pay frequency
                // quoted as a one-character literal.
                string filter = string.Format("IsResolved = true and TaxYear={0} and PayFrequency='{1}' and PayPeriod={2}", TaxYear, PayFrequency, PayPeriod);
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ErrorWarningRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    ErrorWarning item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        // An empty CompanyIDs array matches no row, so the result is empty. A null
                        // one makes Array.IndexOf throw as soon as any row is read.
                        if (Array.IndexOf(CompanyIDs, item.CompanyID) >= 0)
                            list.Add(item);
                    }
                }
            }
            else
                // In memory: the stored rows the filter selects.
                list.AddRange(Get().Where(e => e.IsResolved && InPeriod(e, TaxYear, PayFrequency, PayPeriod) && Array.IndexOf(CompanyIDs, e.CompanyID) >= 0));

            return list;
        }

        /// <summary>
        /// Returns the unresolved errors of the period for the listed companies, plus those with no
        /// company. In memory, these are exactly the rows GetErrorCount counts, so the count from
        /// memory equals the length of this list.
        /// </summary>
        public IEnumerable<ErrorWarning> GetErrors(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs)
        {
            List<ErrorWarning> list = new List<ErrorWarning>();

            if (this.dataProvider != null)
            {
                string filter = string.Format("IsError = true and IsResolved = false and TaxYear={0} and PayFrequency='{1}' and PayPeriod={2}", TaxYear, PayFrequency, PayPeriod);
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ErrorWarningRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    ErrorWarning item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        // The HasValue test keeps rows with no company, which Array.IndexOf alone
                        // would drop.
                        if(!item.CompanyID.HasValue || Array.IndexOf(CompanyIDs, item.CompanyID) >= 0)
                            list.Add(item);
                    }
                }
            }
            else
                list.AddRange(Get().Where(e => e.IsError && !e.IsResolved && InPeriod(e, TaxYear, PayFrequency, PayPeriod) && (!e.CompanyID.HasValue || Array.IndexOf(CompanyIDs, e.CompanyID) >= 0)));

            return list;
        }

        /// <summary>
        /// Works like GetErrorCount but over the named WarningsCount query, summing the
        /// WarningCount column. Rows with a null CompanyID always count, and other rows count only
        /// for listed companies. The in-memory branch counts exactly the rows GetWarnings returns
        /// from memory.
        /// </summary>
        public int GetWarningCount(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs)
        {
            int Count = 0;

            if (this.dataProvider != null)
            {
                QueryDefinition read = this.queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.WarningsCount, TaxYear, PayFrequency, PayPeriod);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null && returnData.Rows.Count > 0)
                {
                    foreach (DataRow dr in returnData.Rows)
                    {
                        if (dr["CompanyID"] == DBNull.Value)
                            Count += (Int32)dr["WarningCount"];
                        else
                        {
                            int CompanyID = (Int32)dr["CompanyID"];
                            if (Array.IndexOf(CompanyIDs, CompanyID) >= 0)
                                Count += (Int32)dr["WarningCount"];
                        }
                    }
                }
            }
            else
                Count = Get().Count(e => !e.IsError && !e.IsResolved && InPeriod(e, TaxYear, PayFrequency, PayPeriod) && (!e.CompanyID.HasValue || Array.IndexOf(CompanyIDs, e.CompanyID) >= 0));

            return Count;
        }

        /// <summary>
        /// Unresolved warnings with a null CompanyID are always included, as GetErrors does for
        /// errors of that kind.
        /// </summary>
        public IEnumerable<ErrorWarning> GetWarnings(int TaxYear, char PayFrequency, int PayPeriod, int[] CompanyIDs)
        {
            List<ErrorWarning> list = new List<ErrorWarning>();

            if (this.dataProvider != null)
            {
                // IsError = false marks a warning, and the query keeps only unresolved ones of the
                // given period.
                string filter = string.Format("IsError = false and IsResolved = false and TaxYear={0} and PayFrequency='{1}' and PayPeriod={2}", TaxYear, PayFrequency, PayPeriod);
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ErrorWarningRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    ErrorWarning item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        if (!item.CompanyID.HasValue || Array.IndexOf(CompanyIDs, item.CompanyID) >= 0)
                            list.Add(item);
                    }
                }
            }
            else
                list.AddRange(Get().Where(e => !e.IsError && !e.IsResolved && InPeriod(e, TaxYear, PayFrequency, PayPeriod) && (!e.CompanyID.HasValue || Array.IndexOf(CompanyIDs, e.CompanyID) >= 0)));

            return list;
        }

        /// <summary>
        /// Selects the unresolved warnings of one run batch, with no period or company filter.
        /// Every row read is mapped and returned in the order the query gives.
        /// </summary>
        public IEnumerable<ErrorWarning> GetBatchProcessorWarnings(int RunBatchID)
        {
            List<ErrorWarning> list = new List<ErrorWarning>();

            if (this.dataProvider != null)
            {
                string filter = string.Format("IsError = false and IsResolved = false and RunBatchID = {0}", RunBatchID.ToString());
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ErrorWarningRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    ErrorWarning item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        list.Add(item);
                    }
                }
            }
            else
                list.AddRange(Get().Where(e => !e.IsError && !e.IsResolved && e.RunBatchID == RunBatchID));

            return list;
        }

        /// <summary>
        /// Does the same read as GetBatchProcessorWarnings but with IsError = true, so for one
        /// batch the two lists never share a row.
        /// </summary>
        public IEnumerable<ErrorWarning> GetBatchProcessorErrors(int RunBatchID)
        {
            List<ErrorWarning> list = new List<ErrorWarning>();

            if (this.dataProvider != null)
            {
                string filter = string.Format("IsError = true and IsResolved = false and RunBatchID = {0}", RunBatchID.ToString());
                QueryDefinition read = this.queryBuilder.BuildReadQuery<ErrorWarningRepository>(this, filter);

                DataTable returnData = this.dataProvider.Read(read);

                if (returnData != null)
                {
                    ErrorWarning item;
                    foreach (DataRow dr in returnData.Rows)
                    {
                        item = this.MakeFromDataRow(dr);
                        list.Add(item);
                    }
                }
            }
            else
                list.AddRange(Get().Where(e => e.IsError && !e.IsResolved && e.RunBatchID == RunBatchID));

            return list;
        }

        /// <summary>
        /// In memory, whether a row is of the period the queries select.
        /// </summary>
        private static bool InPeriod(ErrorWarning e, int TaxYear, char PayFrequency, int PayPeriod)
        {
            // PayFrequency is compared as a one-character string, so the match is exact and
            // case-sensitive: 'w' does not select rows stored as "W".
            return e.TaxYear == TaxYear && e.PayFrequency == PayFrequency.ToString() && e.PayPeriod == PayPeriod;
        }

        /// <summary>
        /// Reads the columns by position: ID, ParentID, CompanyID, IsError, RaisedOn, TaxYear,
        /// PayFrequency, PayPeriod, Details, Employee, IsResolved, ResolvedBy, ResolvedOn,
        /// RunBatchID, Activity, RaisedBy. The query must return them in this order. The casts to
        /// non-nullable types throw on DBNull, while the nullable columns are tested first and keep
        /// their default when null.
        /// </summary>
        protected override ErrorWarning MakeFromDataRow(DataRow row)
        {
            //Map data row to an object
            ErrorWarning error = new ErrorWarning();

            int index = 0;
            error.ID = (Int32)row[index++];
            // index is advanced after the if, not inside it, so the position moves on to the next
            // column whether or not this one was null.
            if (row[index] != DBNull.Value)
                error.ParentID = (Int32?)row[index];
            index++;
            if (row[index] != DBNull.Value)
                error.CompanyID = (Int32?)row[index];
            index++;
            error.IsError = (Boolean)row[index++];
            error.RaisedOn = (DateTime)row[index++];
            error.TaxYear = (Int32)row[index++];
            error.PayFrequency = row.GetValue<string>(index++);
            error.PayPeriod = (Int32)row[index++];
            error.Details = row.GetValue<string>(index++);
            error.Employee = row.GetValue<string>(index++);
            error.IsResolved = (Boolean)row[index++];
            error.ResolvedBy = row.GetValue<string>(index++);
            if (row[index] != DBNull.Value)
                error.ResolvedOn = (DateTime)row[index];
            index++;
            if (row[index] != DBNull.Value)
                error.RunBatchID = (Int32)row[index];
            index++;
            if (row[index] != DBNull.Value)
                error.Activity = (string)row[index];
            index++;
            if (row[index] != DBNull.Value)
                error.RaisedBy = (string)row[index];
            index++;

            return error;
        }

        #endregion
    }
}
