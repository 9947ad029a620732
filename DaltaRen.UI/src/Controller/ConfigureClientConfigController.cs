/*
 * Builds CompanyList from the companies GetCompanies returns, dropping those whose ID matches a
 * restricted company for the criteria and those flagged as CIS companies.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;
using System.Linq;
using DaltaRen.UI.Controller.Base;

namespace DaltaRen.UI.Controller
{
    class ConfigureClientConfigController : BaseController
    {
        public List<Company> CompanyList;
        

        public ConfigureClientConfigController(SelectionCriteria criteria)
        {
            CompanyList = new List<Company>();
            PopulateCompanyList(criteria);
        }
        public void PopulateCompanyList(SelectionCriteria criteria)
        {
            List<Company> Companies = GetCompanies();

            foreach (Company r in GetRestrictedCompanies(criteria))
            {
                // ToList copies the matches first, so removing them from Companies doesn't change
                // the sequence being iterated. Every entry sharing the ID goes.
                var matchedCompanyIDs = Companies.Where(c => c.ID == r.ID).ToList();
                foreach (var item in matchedCompanyIDs)
                {
                    Companies.Remove(item);
                }
            }

            // Replaces the list set in the constructor.
            CompanyList = Companies.Where(c => c.CISCompany == false).ToList();
        }
    }
}
