/*
 * Exposes an add-in Detail view as an IDetailContract that can cross the AppDomain boundary, with
 * ContractBase supplying the pipeline's lifetime handling. Each property forwards to the view,
 * converting values through the Member, Schedule and ContributionReasonsRelatedFields adapter
 * classes in the direction opposite to the view-side adapter.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
    public class DetailViewToContractAddInAdapter : ContractBase, IDetailContract
    {
        private Detail _view;

        public DetailViewToContractAddInAdapter(Detail view)
        {
            _view = view;
        }

        public virtual IMemberContract Member
        {
            get { return MemberAddInAdapter.ViewToContractAdapter(_view.Member); }
            set { _view.Member = MemberAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IScheduleContract Schedule
        {
            get { return ScheduleAddInAdapter.ViewToContractAdapter(_view.Schedule); }
            set { _view.Schedule = ScheduleAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IContributionReasonsRelatedFieldsContract ContributionReasonsRelatedFields
        {
            get { return ContributionReasonsRelatedFieldsAddInAdapter.ViewToContractAdapter(_view.ContributionReasonsRelatedFields); }
            set { _view.ContributionReasonsRelatedFields = ContributionReasonsRelatedFieldsAddInAdapter.ContractToViewAdapter(value); }
        }

        /// <summary>
        /// Used by DetailAddInAdapter.ContractToViewAdapter to return the wrapped view when this
        /// adapter is handed back within the same AppDomain.
        /// </summary>
        internal Detail GetSourceView()
        {
            return _view;
        }
    }
}
