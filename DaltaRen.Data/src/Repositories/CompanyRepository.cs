#region

using System.Collections.Generic;
using System.Data;
using System;
using DaltaRen.Data.Extensions;
using DaltaRen.Data.Models;
using DaltaRen.Data.QueryBuilders.Base;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.Data.Repositories.Base;
using DaltaRen.Data.Repositories.Interfaces;

#endregion

namespace DaltaRen.Data.Repositories
{
    /// <summary>
    ///     Repository for the Company table data.
    /// </summary>
    public class CompanyRepository : BaseRepository<Company>, ICompanyRepository
    {
        /// <summary>
        ///     Constructor for the company repository.
        /// </summary>
        /// <param name="dataProvider">
        ///     Data Provider
        /// </param>
        /// <param name="queryBuilder">
        ///     Query Builder
        /// </param>
        public CompanyRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
            // populate the fixed collection.
            if (this.dataProvider == null && _items.Count == 0)
            {
                // Company 0 is added straight into _items instead of through Create, so it keeps
                // ID 0 while the five created companies take IDs from Create.
                _items.Add(new Company {ID = 0, FullName = "Example Holdings Ltd"});
                Create(new Company {FullName = "Company 1"});
                Create(new Company {FullName = "Company 2"});
                Create(new Company {FullName = "Company 3"});
                Create(new Company {FullName = "Company 4"});
                Create(new Company {FullName = "Company 5"});
            }
        }

        #region Implementation of IRepository<Company>

        /// <summary>
        ///     Creating a company is not supported.
        /// </summary>
        /// <param name="item">
        ///     The company item.
        /// </param>
        /// <returns>
        ///     Never returns.
        /// </returns>
        public int CreateItem(Company item)
        {
            // Companies are read-only here; create, update and delete all throw.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     return all companies.
        /// </summary>
        /// <returns>
        ///     All companies as an enumerable list.
        /// </returns>
        public IEnumerable<Company> GetItems()
        {
            return Get();
        }

        /// <summary>
        ///     Gets all the companies with the values specified by the parameter argument.
        /// </summary>
        /// <param name="parameters">
        ///     Paramter values.
        /// </param>
        /// <returns>
        ///     All companies with the parameter values.
        /// </returns>
        public IEnumerable<Company> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        /// <summary>
        ///     Gets a specific company.
        /// </summary>
        /// <param name="id">
        ///     Company Primary key.
        /// </param>
        /// <returns>
        ///     Company object.
        /// </returns>
        public Company GetItem(int id)
        {
            return Get(id);
        }

        /// <summary>
        ///     Updating a company is not supported.
        /// </summary>
        /// <param name="item">
        ///     Company to update.
        /// </param>
        public void UpdateItem(Company item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Deleting a company is not supported.
        /// </summary>
        /// <param name="id">
        ///     primary key of the company to delete.
        /// </param>
        /// <returns>
        ///     Never returns.
        /// </returns>
        public bool DeleteItem(int id)
        {
            throw new NotSupportedException();
        }

        #endregion


        /// <summary>
        ///     Gets a Companies Client Pay date
        /// </summary>
        /// <param name="companyID">Company Id</param>
        /// <param name="taxYear">tax year</param>
        /// <param name="payFrequency">pay frequency</param>
        /// <param name="payPeriod">pay period</param>
        /// <returns>client pay date</returns>
        public string GetClientPayDate(int companyID, string taxYear, char payFrequency, int payPeriod)
        {
            // Returns "" when there is no provider or no row; otherwise the first column must be a
            // non-null DateTime.
            try
            {
                if (dataProvider != null)
                {
                    var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.ClientPayDate,
                                                               companyID,
                                                               taxYear,
                                                               payFrequency,
                                                               payPeriod);
                    var results = dataProvider.Read(queryDef);
                    
                    if ((results != null) && (results.Rows.Count > 0))
                    {
                        var date = ((DateTime) results.Rows[0].ItemArray[0]);
                        // ToShortDateString uses the current culture, so the text format depends
                        // on the machine's settings.
                        return date.ToShortDateString();
                    }
                    return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
            return "";
        }

        /// <summary>
        ///     Makes a company from a data row.
        /// </summary>
        /// <param name="row">database data row to make from</param>
        /// <returns>company item</returns>
        protected override Company MakeFromDataRow(DataRow row)
        {
            var item = new Company();
            var i = 0;
            // Column order is fixed: ID, name, archived flag, three dates, CIS flag, another date,
            // email.
            item.ID = (int) row[i++];
            item.FullName = row.GetValue<string>(i++);
            // Falls back to false for booleans and DateTime.MinValue for dates, so MinValue here
            // means no date was stored rather than a real date.
            item.Archived = row.GetValue(i++, false);
            item.LastFPSSent = row.GetValue(i++, DateTime.MinValue);
            item.StagingDate = row.GetValue(i++, DateTime.MinValue);
            item.ReenrolDate = row.GetValue(i++, DateTime.MinValue);
            item.CISCompany = row.GetValue(i++, false);
            item.LastEPSSent = row.GetValue(i++, DateTime.MinValue);
            item.EmailAddress = row.GetValue<string>(i++);
            return item;
        }
    }
}
