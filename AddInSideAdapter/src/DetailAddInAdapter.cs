/*
 * Converts Detail views and IDetailContract contracts into each other for the add-in pipeline,
 * reusing the object an adapter already wraps so that round trips do not stack wrappers.
 */
using System;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
    public class DetailAddInAdapter
    {
        internal static Detail ContractToViewAdapter(IDetailContract contract)
        {
            // A proxy from another AppDomain is never unwrapped; only a local adapter is, so a
            // view v passed through ViewToContractAdapter and then back through
            // ContractToViewAdapter comes back as v itself.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(DetailViewToContractAddInAdapter)))
            {
                return ((DetailViewToContractAddInAdapter)contract).GetSourceView();
            }
            return new DetailContractToViewAddInAdapter(contract);
        }

        internal static IDetailContract ViewToContractAdapter(Detail view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(DetailContractToViewAddInAdapter)))
            {
                return ((DetailContractToViewAddInAdapter)view).GetSourceContract();
            }
            return new DetailViewToContractAddInAdapter(view);
        }
    }
}
