/*
 * Creates and lists the RunBatchCompany rows that link companies to one run of a batch.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class RunBatchCompanyService : BaseService<RunBatchCompany>, IRunBatchCompanyService
    {
        private readonly IRunBatchCompanyRepository _runbatchcompanyrepository;
     
        public RunBatchCompanyService(IRunBatchCompanyRepository repository) : base(repository) 
        {
            _runbatchcompanyrepository = repository;
        }

        /// <summary>
        /// Sets the run batch companies.
        /// </summary>
        /// <param name="batchToRunID">The batch to run ID.</param>
        /// <param name="companyIDs">The company I ds.</param>
        /// <returns></returns>
        public List<int> SetRunBatchCompanies(int batchToRunID, List<int> companyIDs)
        {
            // Creates one row per entry in companyIDs, each starting with Completed false. The new
            // IDs come back in input order, so duplicate entries give duplicate rows and an empty
            // list gives an empty result.
            List<int> createList = new List<int>();
                try
                {
                    foreach (var cid in companyIDs)
                    {
                        var item = new RunBatchCompany();
                        item.CompanyID = cid;
                        item.RunBatchID = batchToRunID;
                        item.Completed = false; //not completed by default..
                        createList.Add(CreateItem(item));
                    }

                    return createList;
                }
                catch (Exception ex)
                {
                    throw ex;
                } 
        }


        public List<RunBatchCompany> GetRunBatchCompaniesWithRunBatchID(int runBatchID)
        {
            // The cast needs the repository to return an actual List<RunBatchCompany>; any other
            // sequence type makes it throw InvalidCastException.
            return (List<RunBatchCompany>)_runbatchcompanyrepository.GetRunBatchCompanies(runBatchID);
        }
    }
}
