/*
 * Exposes an add-in-side ContributionReasonsRelatedFields view as
 * IContributionReasonsRelatedFieldsContract so it can cross the add-in boundary. ContractBase
 * supplies the IContract plumbing, such as lifetime tokens and remote casting. Each member reads
 * or writes the wrapped view only when it is called. Nested objects are converted on each access
 * by the matching static adapter, in the opposite direction from the contract-to-view class.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	
	public class ContributionReasonsRelatedFieldsViewToContractAddInAdapter : ContractBase, IContributionReasonsRelatedFieldsContract, IContract
	{
		
		/// <summary>
		/// This is the only state, and every member delegates to it.
		/// </summary>
		private AddInView.ContributionReasonsRelatedFields _view;
		
		public ContributionReasonsRelatedFieldsViewToContractAddInAdapter(AddInView.ContributionReasonsRelatedFields view)
		{
			this._view = view;
		}
		
		public virtual int Reason
		{
			get
			{
				return this._view.Reason;
			}
			set
			{
				this._view.Reason = value;
			}
		}
		
		public virtual DateTime ContributionReasonEffectiveDate
		{
			get
			{
				return this._view.ContributionReasonEffectiveDate;
			}
			set
			{
				this._view.ContributionReasonEffectiveDate = value;
			}
		}
		
		public virtual IMemberEarningsForFamilyLeaveContract MemberEarningsForFamilyLeave
		{
			get
			{
				// Wraps the nested view in a fresh contract adapter on each read, unless the view
				// is itself a contract-to-view adapter, in which case its original contract is
				// returned.
				return MemberEarningsForFamilyLeaveAddInAdapter.ViewToContractAdapter(this._view.MemberEarningsForFamilyLeave);
			}
			set
			{
				// Incoming contracts are turned back into views before they are stored, so the
				// view never holds a raw contract.
				this._view.MemberEarningsForFamilyLeave = MemberEarningsForFamilyLeaveAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual IPaymentSourceContract NewPaymentSource
		{
			get
			{
				return PaymentSourceAddInAdapter.ViewToContractAdapter(this._view.NewPaymentSource);
			}
			set
			{
				this._view.NewPaymentSource = PaymentSourceAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual IGroupContract Group
		{
			get
			{
				return GroupAddInAdapter.ViewToContractAdapter(this._view.Group);
			}
			set
			{
				this._view.Group = GroupAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual INewOrSecondGroupContributionsContract NewOrSecondGroupContributions
		{
			get
			{
				return NewOrSecondGroupContributionsAddInAdapter.ViewToContractAdapter(this._view.NewOrSecondGroupContributions);
			}
			set
			{
				this._view.NewOrSecondGroupContributions = NewOrSecondGroupContributionsAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual IOptOutDetailsContract OptOutDetails
		{
			get
			{
				return OptOutDetailsAddInAdapter.ViewToContractAdapter(this._view.OptOutDetails);
			}
			set
			{
				this._view.OptOutDetails = OptOutDetailsAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		public virtual ISecondEnrolmentContributionsContract SecondEnrolmentContributions
		{
			get
			{
				return SecondEnrolmentContributionsAddInAdapter.ViewToContractAdapter(this._view.SecondEnrolmentContributions);
			}
			set
			{
				this._view.SecondEnrolmentContributions = SecondEnrolmentContributionsAddInAdapter.ContractToViewAdapter(value);
			}
		}
		
		/// <summary>
		/// Returns the wrapped view so a converter can hand back the original object instead of
		/// stacking adapters.
		/// </summary>
		internal AddInView.ContributionReasonsRelatedFields GetSourceView()
		{
			return this._view;
		}
	}
}
