/*
 * Presents an IDetailContract to add-in code as a Detail view. Each property get and set is
 * converted on every access through the adapter class for its type, and nothing is cached in this
 * class, so the contract stays the only store of the detail's data.
 */
using System.AddIn.Pipeline;
using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
    [AddInAdapter]
    public class DetailContractToViewAddInAdapter : Detail
    {
        private IDetailContract _contract;
        /// <summary>
        /// ContractHandle takes a lifetime token on the contract, keeping the object behind it
        /// alive for as long as this adapter holds the handle.
        /// </summary>
        private ContractHandle _handle;

        public DetailContractToViewAddInAdapter(IDetailContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~DetailContractToViewAddInAdapter()
        { }

        public override AddInView.Member Member
        {
            get { return MemberAddInAdapter.ContractToViewAdapter(_contract.Member); }
            set { _contract.Member = MemberAddInAdapter.ViewToContractAdapter(value); }
        }

        public override Schedule Schedule
        {
            get { return ScheduleAddInAdapter.ContractToViewAdapter(_contract.Schedule); }
            set { _contract.Schedule = ScheduleAddInAdapter.ViewToContractAdapter(value); }
        }

        public override ContributionReasonsRelatedFields ContributionReasonsRelatedFields
        {
            get { return ContributionReasonsRelatedFieldsAddInAdapter.ContractToViewAdapter(_contract.ContributionReasonsRelatedFields); }
            set { _contract.ContributionReasonsRelatedFields = ContributionReasonsRelatedFieldsAddInAdapter.ViewToContractAdapter(value); }
        }

        /// <summary>
        /// Lets DetailAddInAdapter.ViewToContractAdapter hand back the original contract instead of
        /// wrapping this view again.
        /// </summary>
        internal IDetailContract GetSourceContract()
        {
            return _contract;
        }
    }
}
