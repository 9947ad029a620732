#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
    ///     Repository for CompanyAssignment Table. Relationship between our paperwork editors and companies.
    /// </summary>
    public class CompanyAssignmentRepository : BaseRepository<CompanyAssignment>, ICompanyAssignmentRepository
    {
        /// <summary>
        /// Cache for UserCompanies, valid only while _userID matches the caller's user; a change of
        /// user or forceUpdate clears both lists.
        /// </summary>
        private IEnumerable<int> _accessibleCompanies;
        private IEnumerable<int> _inaccessibleCompanies;
        private int _userID;

        public CompanyAssignmentRepository(Providers.Interfaces.IProvider dataProvider, IQueryBuilder queryBuilder)
            : base(dataProvider, queryBuilder)
        {
        }

        /// <summary>
        /// Thin wrappers over BaseRepository so the class satisfies its repository interface.
        /// </summary>
        public int CreateItem(CompanyAssignment item)
        {
            return Create(item);
        }

        public bool DeleteItem(int id)
        {
            return Delete(id);
        }

        public CompanyAssignment GetItem(int id)
        {
            return Get(id);
        }

        public IEnumerable<CompanyAssignment> GetItems()
        {
            return Get();
        }

        public IEnumerable<CompanyAssignment> GetItems(Dictionary<string, object> parameters)
        {
            return Get(parameters);
        }

        public void UpdateItem(CompanyAssignment item)
        {
            Update(item);
        }

        /// <summary>
        ///     Gets all the companies that Editor can work on.
        /// </summary>
        /// <param name="UserID"> Editor Id </param>
        /// <returns></returns>
        public IEnumerable<int> GetAssignedCompanies(int UserID)
        {
            // Returns an empty list, never null, when there are no rows.
            if (dataProvider == null)
                return Get().Where(a => a.OperatorID == UserID && a.TaxYear == null).Select(a => a.CompanyID).ToList();
            var Companies = new List<int>();
            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserAssignedCompanies,
                                                           UserID);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        // Column 0 must hold a non-null int company ID; a DBNull or other type
                        // makes the cast throw.
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        /// <summary>
        ///     Gets all the companies that Editor can work on adding in any temp assignments for that period.
        /// </summary>
        /// <param name="UserID"> Editor Id </param>
        /// <param name="TaxYear"> taxYear </param>
        /// <param name="PayFrequency"> payFrequency </param>
        /// <param name="PayPeriod"> payPeriod </param>
        /// <returns></returns>
        public IEnumerable<int> GetAssignedCompaniesForPeriod(int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            // Order matters: permanent assignments first, then this user's companies reassigned
            // away for the period are removed, then companies temporarily given to the user are
            // added.
            if (dataProvider == null)
            {
                var period = ForPeriod(TaxYear, PayFrequency, PayPeriod);
                return GetAssignedCompanies(UserID).Where(c => !period.Any(a => a.CompanyID == c && a.OperatorID != UserID))
                    .Concat(period.Where(a => a.OperatorID == UserID).Select(a => a.CompanyID)).ToList();
            }
            var Companies = new List<int>();
            if (dataProvider != null)
            {
                // Same named query as GetAssignedCompanies but with the period arguments as well,
                // so the query builder must accept both argument counts.
                var queryDef =
                    queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserAssignedCompanies,
                                                UserID, TaxYear, PayFrequency, PayPeriod);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }

                // get all of the users reassigned companies fro the month and remove them from the list
                queryDef =
                    queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserReAssignedCompaniesForPeriod,
                                                UserID, TaxYear, PayFrequency, PayPeriod);
                results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        // List.Remove drops only the first match, so a company listed twice in the
                        // first result would keep one copy.
                        if (Companies.Contains(value))
                        {
                            Companies.Remove(value);
                        }
                    }
                }

                //Now add in temp/reassigned companies available for this period. 
                queryDef =
                    queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserAssignedCompaniesForPeriod,
                                                UserID, TaxYear, PayFrequency, PayPeriod);
                results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        // Added without a duplicate check; a company both permanently and
                        // temporarily assigned to this user appears twice.
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        /// <summary>
        ///     Gets editor that is assigned to the company.
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <returns> editor Id </returns>
        public int GetAssignedUser(int companyID)
        {
            // The catch only rethrows, so exceptions from the query reach the caller unchanged.
            try
            {
                if (dataProvider != null)
                {
                    var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompanyAssignment,
                                                               companyID);
                    var results = dataProvider.Read(queryDef);
                    if ((results != null) && (results.Rows.Count > 0))
                    {
                        // Column 1 of the CompanyAssignment result is the operator ID; column 0 is
                        // the row ID used by SetCompanyAssignment.
                        return (int) results.Rows[0][1];
                    }
                    // -1 means no assignment.
                    return -1;
                }
                return Get().FirstOrDefault(a => a.CompanyID == companyID && a.TaxYear == null)?.OperatorID ?? -1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///     Gets editor that is assigned to the company for the period.
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <param name="TaxYear"> Tax Year </param>
        /// <param name="PayFrequency"> Pay Frequency </param>
        /// <param name="PayPeriod"> Pay Period </param>
        /// <returns> editor Id </returns>
        public int GetTempAssignedUser(int companyID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            try
            {
                if (dataProvider != null)
                {
                    var queryDef =
                        queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompanyTempAssignment, companyID,
                                                    TaxYear, PayFrequency, PayPeriod);
                    var results = dataProvider.Read(queryDef);
                    if ((results != null) && (results.Rows.Count > 0))
                    {
                        // Column 1 is the operator ID, as in GetAssignedUser; -1 means no
                        // temporary assignment for that period.
                        return (int) results.Rows[0][1];
                    }
                    return -1;
                }
                return ForPeriod(TaxYear, PayFrequency, PayPeriod).FirstOrDefault(a => a.CompanyID == companyID)?.OperatorID ?? -1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///     Sets the assigned editor for the company.
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <param name="UserID"> User ID </param>
        public void SetCompanyAssignment(int companyID, int UserID)
        {
            if (dataProvider == null)
            {
                // The same delete then create on the stored rows.
                var current = Get().FirstOrDefault(a => a.CompanyID == companyID && a.TaxYear == null);
                if (current != null)
                    DeleteItem(current.ID);
                CreateItem(new CompanyAssignment { CompanyID = companyID, OperatorID = UserID });
            }
            if (dataProvider != null)
            {
                // Delete then create, so the company ends with one fresh assignment row; only the
                // first existing row is removed if several match.
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompanyAssignment,
                                                           companyID);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    // Column 0 is the assignment row ID passed to DeleteItem.
                    var value = (int) results.Rows[0][0];
                    DeleteItem(value);
                }

                var assignment = new CompanyAssignment
                    {
                        CompanyID = companyID,
                        OperatorID = UserID
                    };

                CreateItem(assignment);
            }
        }

        /// <summary>
        ///     Sets the assigned editor for one company, rather than deleting the row we just update it.
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <param name="UserID"> User ID </param>
        public void UpdateAssignCompany(int companyID, int UserID)
        {
            if (dataProvider == null)
                foreach (var assignment in Get().Where(a => a.CompanyID == companyID))
                {
                    assignment.OperatorID = UserID;
                    UpdateItem(assignment);
                }
            if (dataProvider != null)
            {
                // Arguments go user first, then company, the reverse of the other calls here.
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UpdateAssignedCompanies,
                                                           UserID, companyID);
                dataProvider.Update(queryDef);
            }
        }

        /// <summary>
        ///     Sets the temp assigned editor for the company for the period.
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <param name="UserID"> User ID </param>
        /// <param name="TaxYear"> Tax Year </param>
        /// <param name="PayFrequency"> Pay Frequency </param>
        /// <param name="PayPeriod"> Pay Period </param>
        public void SetCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            if (dataProvider == null)
            {
                var current = ForPeriod(TaxYear, PayFrequency, PayPeriod).FirstOrDefault(a => a.CompanyID == companyID);
                if (current != null)
                    DeleteItem(current.ID);
                CreateItem(new CompanyAssignment { CompanyID = companyID, OperatorID = UserID, TaxYear = TaxYear, PayFrequency = PayFrequency.ToString(), PayPeriod = PayPeriod });
            }
            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompanyTempAssignment,
                                                           companyID, TaxYear, PayFrequency, PayPeriod);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    // Replaces only the first existing temp assignment for this company and
                    // period.
                    var value = (int) results.Rows[0][0];
                    DeleteItem(value);
                }

                var assignment = new CompanyAssignment
                    {
                        CompanyID = companyID,
                        OperatorID = UserID,
                        TaxYear = TaxYear,
                        PayFrequency = PayFrequency.ToString(),
                        PayPeriod = PayPeriod
                    };

                CreateItem(assignment);
            }
        }

        /// <summary>
        ///     Deletes an existing Temp company assignment
        /// </summary>
        /// <param name="companyID"> Company ID </param>
        /// <param name="UserID"> User ID </param>
        /// <param name="TaxYear"> Tax Year </param>
        /// <param name="PayFrequency"> Pay Frequency </param>
        /// <param name="PayPeriod"> Pay Period </param>
        public void DeleteCompanyTempAssignment(int companyID, int UserID, int TaxYear, char PayFrequency, int PayPeriod)
        {
            if (dataProvider == null)
                foreach (var assignment in ForPeriod(TaxYear, PayFrequency, PayPeriod).Where(a => a.CompanyID == companyID))
                    DeleteItem(assignment.ID);
            if (dataProvider != null)
            {
                // The filter is built as text; the pay frequency has single quotes doubled for the
                // SQL literal. UserID is not part of the filter, so any user's temp row for that
                // company and period matches.
                var queryDef =
                    queryBuilder.BuildDeleteQuery<CompanyAssignmentRepository>
                        (this, "CompanyID = " + companyID + " AND TaxYear = " + TaxYear + " AND PayFrequency = '"
                               + PayFrequency.ToString().Replace("'", "''") + "' AND PayPeriod = " + PayPeriod);
                dataProvider.Delete(queryDef);
            }
        }

        /// <summary>
        ///     Gets all the companies that the editor does not have access to.
        /// </summary>
        /// <param name="UserID"> Editor Id </param>
        /// <returns></returns>
        public IEnumerable<int> GetRestrictedCompanies(int UserID)
        {
            return UserCompanies(UserID, false);
        }

        /// <summary>
        ///     Gets all the companies that the editor does have access to.
        /// </summary>
        /// <param name="UserID"> Editor Id </param>
        /// <returns></returns>
        public IEnumerable<int> GetAccessableCompanies(int UserID, bool forceUpdate = false)
        {
            // Pass forceUpdate to re-read after permissions change; otherwise a cached list for
            // the same user is returned.
            return UserCompanies(UserID, true, forceUpdate);
        }


        /// <summary>
        ///     Gets all the companies that the editor does or doesn't have access to.
        ///     depending on the flag
        /// </summary>
        /// <param name="userID"> userID </param>
        /// <param name="accessList"> true/false </param>
        /// <returns> </returns>
        private IEnumerable<int> UserCompanies(int userID, bool accessList, bool forceUpdate = false)
        {
            var Companies = new List<int>();

            // Switching user drops both cached lists so results from another user are never
            // served.
            if (_userID != userID || forceUpdate)
            {
                _userID = userID;
                _accessibleCompanies = null;
                _inaccessibleCompanies = null;
            }
            else
            {
                // Cache hit returns the same list instance held in the field, so callers share it.
                if (accessList)
                {
                    if (_accessibleCompanies != null)
                    {
                        return _accessibleCompanies;
                    }
                }
                else
                {
                    if (_inaccessibleCompanies != null)
                    {
                        return _inaccessibleCompanies;
                    }
                }
            }

            // The accessible list comes from AllCompaniesWithoutRestriction, not
            // AccessableCompanies.
            if (accessList)
            {
                Companies.AddRange(AllCompaniesWithoutRestriction(userID));
                _accessibleCompanies = Companies;
            }
            else
            {
                Companies.AddRange(RestrictedCompanies(userID));
                _inaccessibleCompanies = Companies;
            }

            return Companies;
        }

        #region Companies Accessibility

        /// <summary>
        ///     Detemines how the user group is set up.
        ///     true if it was set up with So Set of permissions and remaining users are restricted/
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        private bool HasDefaultAccess(int UserID)
        {
            // True when the default-permissions query returns any row; false with no provider.
            var Default = false;

            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.HasUserGroupDefaultPermissions, UserID);
                var results = dataProvider.Read(queryDef);
                Default = ((results != null) && (results.Rows.Count > 0));
            }
            return Default;
        }


        /// <summary>
        ///     Gets all the companies.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<int> AllCompanies()
        {
            if (dataProvider == null)
                return BaseRepository<Company>._items.Select(c => c.ID).ToList();
            var Companies = new List<int>();

            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.CompaniesList);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        /// <summary>
        ///     Gets all the companies that are not in the restricted list.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<int> AllCompaniesWithoutRestriction(int userID)
        {
            // In memory there are no group permissions, so nothing is restricted.
            if (dataProvider == null)
                return AllCompanies();
            var Companies = new List<int>();

            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.AllCompaniesExcludingRestricted, userID);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        /// <summary>
        ///     Gets all the companies that the editor does have access to.
        /// </summary>
        /// <param name="UserID"> Editor Id </param>
        /// <returns></returns>
        private IEnumerable<int> AccessableCompanies(int UserID)
        {
            var Companies = new List<int>();

            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserCompanyPermissions,
                                                           UserID);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        /// <summary>
        ///     Gets all the companies that the editor does not have access to.
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        private IEnumerable<int> RestrictedCompanies(int UserID)
        {
            var Companies = new List<int>();

            if (dataProvider != null)
            {
                var queryDef = queryBuilder.NamedReadQuery(BaseQueryBuilder.NamedReadQuerries.UserCompanyRestrictions,
                                                           UserID);
                var results = dataProvider.Read(queryDef);

                if ((results != null) && (results.Rows.Count > 0))
                {
                    foreach (DataRow row in results.Rows)
                    {
                        var value = (int) row[0];
                        Companies.Add(value);
                    }
                }
            }
            return Companies;
        }

        #endregion

        /// <summary>
        /// In memory, the temporary assignments of a period: the rows carrying that period.
        /// </summary>
        private IEnumerable<CompanyAssignment> ForPeriod(int TaxYear, char PayFrequency, int PayPeriod)
        {
            return Get().Where(a => a.TaxYear == TaxYear && a.PayFrequency == PayFrequency.ToString() && a.PayPeriod == PayPeriod).ToList();
        }

        /// <summary>
        /// Column order must be ID, CompanyID, OperatorID, TaxYear, PayFrequency, PayPeriod, as the
        /// entity's field list selects them.
        /// </summary>
        protected override CompanyAssignment MakeFromDataRow(DataRow row)
        {
            var item = new CompanyAssignment();
            var i = 0;
            item.ID = (int) row[i++];
            item.CompanyID = (int) row[i++];
            item.OperatorID = (int) row[i++];
            // A null TaxYear or PayPeriod column (permanent assignment) is read as null.
            item.TaxYear = row[i++] as int?;
            item.PayFrequency = row.GetValue<string>(i++);
            item.PayPeriod = row[i++] as int?;

            return item;
        }
    }
}
