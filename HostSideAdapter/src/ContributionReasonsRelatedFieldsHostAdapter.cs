/*
 * Lets host code read and write a contribution-reason record that lives behind an add-in contract,
 * and lets a host-side record be handed back as that contract. The contract-to-view class forwards
 * its properties to the wrapped contract, the view-to-contract class forwards its properties to
 * the wrapped view, and the static pair of conversion methods chooses between unwrapping an
 * existing adapter and creating a new one. Nested records such as the group, payment source and
 * opt-out details pass through their own host adapters in the matching direction on every get and
 * set, so no converted value is cached here.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using LorvaTro;
using ExportContract;
using System.AddIn.Contract;
namespace HostSideAdapter
{
    public class ContributionReasonsRelatedFieldsContractToViewHostSideAdapter : LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields
    {
        /// <summary>
        /// The contract the overrides read and write; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private ExportContract.IContributionReasonsRelatedFieldsContract _contract;
        /// <summary>
        /// Creating the ContractHandle acquires a lifetime token on the contract, keeping it alive
        /// across the add-in boundary for as long as this adapter holds the handle.
        /// </summary>
        private ContractHandle _handle;

        public ContributionReasonsRelatedFieldsContractToViewHostSideAdapter(ExportContract.IContributionReasonsRelatedFieldsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~ContributionReasonsRelatedFieldsContractToViewHostSideAdapter()
        {
        }

        #region Overrides of ContributionReasonsRelatedFields

        public override LorvaTro.ReasonForReducedPaymentNEST Reason
        {
            // The contract carries the reason as an int; casting back to the enum does no range
            // check, so an int with no matching member comes out as an unnamed enum value.
            get { return (LorvaTro.ReasonForReducedPaymentNEST)_contract.Reason; }
            // Convert.ToInt32 yields the enum's numeric value, e.g. a member defined as 3 is
            // stored as 3, which the view-to-contract class casts back to the same member.
            set { _contract.Reason = Convert.ToInt32(value); }
        }

        public override int ReasonForReducedOrLeaver
        {
            get { return _contract.Reason; }
            set { _contract.Reason = value; }
        }

        public override System.DateTime ContributionReasonEffectiveDate
        {
            get { return _contract.ContributionReasonEffectiveDate; }
            set { _contract.ContributionReasonEffectiveDate = value; }
        }

        public override MemberEarningsForFamilyLeave MemberEarningsForFamilyLeave
        {
            // Each get converts the contract's current nested value anew, so two reads may return
            // different adapter objects for the same data.
            get { return MemberEarningsForFamilyLeaveHostAdapter.ContractToViewAdapter(_contract.MemberEarningsForFamilyLeave); }
            set { _contract.MemberEarningsForFamilyLeave = MemberEarningsForFamilyLeaveHostAdapter.ViewToContractAdapter(value); }
        }

        public override PaymentSource NewPaymentSource
        {
            get { return PaymentSourceHostAdapter.ContractToViewAdapter(_contract.NewPaymentSource); }
            set { _contract.NewPaymentSource = PaymentSourceHostAdapter.ViewToContractAdapter(value); }
        }

        public override Group Group
        {
            get { return GroupHostAdapter.ContractToViewAdapter(_contract.Group); }
            set { _contract.Group = GroupHostAdapter.ViewToContractAdapter(value); }
        }

        public override NewOrSecondGroupContributions NewOrSecondGroupContributions
        {
            get { return NewOrSecondGroupContributionsHostAdapter.ContractToViewAdapter(_contract.NewOrSecondGroupContributions); }
            set { _contract.NewOrSecondGroupContributions = NewOrSecondGroupContributionsHostAdapter.ViewToContractAdapter(value); }
        }

        public override OptOutDetails OptOutDetails
        {
            get { return OptOutDetailsHostAdapter.ContractToViewAdapter(_contract.OptOutDetails); }
            set { _contract.OptOutDetails = OptOutDetailsHostAdapter.ViewToContractAdapter(value); }
        }

        public override SecondEnrolmentContributions SecondEnrolmentContributions
        {
            get { return SecondEnrolmentContributionsHostAdapter.ContractToViewAdapter(_contract.SecondEnrolmentContributions); }
            set { _contract.SecondEnrolmentContributions = SecondEnrolmentContributionsHostAdapter.ViewToContractAdapter(value); }
        }

        #endregion
        /// <summary>
        /// Used by ViewToContractAdapter to hand back the original contract instead of wrapping
        /// this adapter in a second layer.
        /// </summary>
        internal ExportContract.IContributionReasonsRelatedFieldsContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Converts in both directions between the contract interface and the host view, unwrapping an
    /// adapter when it already wraps the object wanted, so that a round trip returns the original
    /// object.
    /// </summary>
    public class ContributionReasonsRelatedFieldsHostAdapter
    {
        internal static LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields ContractToViewAdapter(ExportContract.IContributionReasonsRelatedFieldsContract contract)
        {
            // Only objects in this application domain are tested for unwrapping; a remoting proxy
            // always gets a new adapter.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                // Matching the exact type means a subclass of the adapter is wrapped rather than
                // unwrapped. Example: a view V passed through ViewToContractAdapter becomes
                // adapter C; passing C here returns V itself, not a new wrapper around C.
                if (contract.GetType().Equals(typeof(HostSideAdapter.ContributionReasonsRelatedFieldsViewToContractHostSideAdapter)))
                    return ((HostSideAdapter.ContributionReasonsRelatedFieldsViewToContractHostSideAdapter)contract).GetSourceView();
            }
            return new HostSideAdapter.ContributionReasonsRelatedFieldsContractToViewHostSideAdapter(contract);
        }

        internal static ExportContract.IContributionReasonsRelatedFieldsContract ViewToContractAdapter(LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                // Mirror of the test above: a view that is already a contract-to-view adapter
                // yields its own contract.
                if (view.GetType().Equals(typeof(HostSideAdapter.ContributionReasonsRelatedFieldsContractToViewHostSideAdapter)))
                    return ((HostSideAdapter.ContributionReasonsRelatedFieldsContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new HostSideAdapter.ContributionReasonsRelatedFieldsViewToContractHostSideAdapter(view);
        }
    } 

    /// <summary>
    /// Presents a host-side view as the contract, so it can be passed where the contract interface
    /// is required; ContractBase supplies the lifetime-token handling the contract side expects.
    /// </summary>
    public class ContributionReasonsRelatedFieldsViewToContractHostSideAdapter : ContractBase, ExportContract.IContributionReasonsRelatedFieldsContract
    {
        /// <summary>
        /// The view every member forwards to; set once in the constructor.
        /// </summary>
        private LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields _view;

        public ContributionReasonsRelatedFieldsViewToContractHostSideAdapter(LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields view)
        {
            _view = view;
        }

        #region IContributionReasonsRelatedFieldsContract Members

        public virtual int Reason
        {
            // Reverse of the view-side mapping: the enum's numeric value goes out as an int, and
            // an incoming int is cast back without validation.
            get { return Convert.ToInt32(_view.Reason); }
            set { _view.Reason = (LorvaTro.ReasonForReducedPaymentNEST)value; }
        }

        public virtual int ReasonForReducedOrLeaver
        {
            get { return _view.ReasonForReducedOrLeaver; }
            set { _view.ReasonForReducedOrLeaver = value; }
        }

        public virtual System.DateTime ContributionReasonEffectiveDate
        {
            get { return _view.ContributionReasonEffectiveDate; }
            set { _view.ContributionReasonEffectiveDate = value; }
        }

        public virtual ExportContract.IMemberEarningsForFamilyLeaveContract MemberEarningsForFamilyLeave
        {
            // Nested values go the opposite way from the contract-to-view class: the view's value
            // is wrapped as a contract on get, and a contract is turned into a view on set.
            get { return MemberEarningsForFamilyLeaveHostAdapter.ViewToContractAdapter(_view.MemberEarningsForFamilyLeave); }
            set { _view.MemberEarningsForFamilyLeave = MemberEarningsForFamilyLeaveHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ExportContract.IPaymentSourceContract NewPaymentSource
        {
            get { return PaymentSourceHostAdapter.ViewToContractAdapter(_view.NewPaymentSource); }
            set { _view.NewPaymentSource = PaymentSourceHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ExportContract.IGroupContract Group
        {
            get { return GroupHostAdapter.ViewToContractAdapter(_view.Group); }
            set { _view.Group = GroupHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ExportContract.INewOrSecondGroupContributionsContract NewOrSecondGroupContributions
        {
            get { return NewOrSecondGroupContributionsHostAdapter.ViewToContractAdapter(_view.NewOrSecondGroupContributions); }
            set { _view.NewOrSecondGroupContributions = NewOrSecondGroupContributionsHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ExportContract.IOptOutDetailsContract OptOutDetails
        {
            get { return OptOutDetailsHostAdapter.ViewToContractAdapter(_view.OptOutDetails); }
            set { _view.OptOutDetails = OptOutDetailsHostAdapter.ContractToViewAdapter(value); }
        }

        public virtual ExportContract.ISecondEnrolmentContributionsContract SecondEnrolmentContributions
        {
            get { return SecondEnrolmentContributionsHostAdapter.ViewToContractAdapter(_view.SecondEnrolmentContributions); }
            set { _view.SecondEnrolmentContributions = SecondEnrolmentContributionsHostAdapter.ContractToViewAdapter(value); }
        }

        #endregion
        /// <summary>
        /// Lets ContractToViewAdapter recover the wrapped view when this adapter comes back from
        /// the contract side.
        /// </summary>
        internal LorvaTro.HostViewAdapter.ContributionReasonsRelatedFields GetSourceView()
        {
            return _view;
        }

    } 
}
