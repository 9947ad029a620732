/*
 * Builds CompanyGroupExtended views from a group's own record plus the companies linked to it. The
 * base repository supplies groups, and the group-company repository supplies the link rows.
 * MapToExtended turns those rows into company IDs and matches them against the full company list.
 * Permission checks are forwarded to the link repository.
 */
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DaltaRen.Business.Services
{
    public class CompanyGroupService : BaseService<CompanyGroup>, ICompanyGroupService
    {
        private readonly ICompanyGroupCompanyRepository _companyGroupCompanyRepository;
        private readonly ICompanyRepository _companyRepository;

        public CompanyGroupService(ICompanyGroupRepository companyGroupRepository, ICompanyGroupCompanyRepository companyGroupCompanyRepository, ICompanyRepository companyRepository)
            : base(companyGroupRepository)
        {
            _companyGroupCompanyRepository = companyGroupCompanyRepository;
            _companyRepository = companyRepository;
        }

        public CompanyGroupExtended GetCompanyGroupExtended(int id)
        {
            CompanyGroup c = GetItem(id);
            return MapToExtended(c);
        }

        public IEnumerable<CompanyGroupExtended> GetCompanyGroupsExtended()
        {
            // Select is lazy, so MapToExtended, with its repository queries, runs again each time
            // the result is enumerated.
            return GetItems().Select(MapToExtended);
        }

        public bool HasPermission(int groupID, string permission)
        {
            return _companyGroupCompanyRepository.HasPermission(groupID, permission);
        }

        private CompanyGroupExtended MapToExtended(CompanyGroup companyGroup)
        {
            IEnumerable<int> companyGroupCompanyIDs = _companyGroupCompanyRepository.GetItemsWithGroupID(companyGroup.ID).Select(cgc => cgc.CompanyID);
            // Every company is fetched and filtered in memory. The ID projection above is
            // re-enumerated for each company tested, and ToList below fixes the result.
            IEnumerable<Company> i = this._companyRepository.GetItems().Where(c => companyGroupCompanyIDs.Contains(c.ID));

            return new CompanyGroupExtended()
            {
                ID = companyGroup.ID,
                Name = companyGroup.Name,
                Companies = i.ToList()
            };
        }
    }
}
