/*
 * Presents a contract received across the add-in boundary as the add-in's
 * ContributionReasonsRelatedFields view. Every property read or write goes straight to the
 * contract at call time, so this class caches nothing. Reason and the effective date pass through
 * unchanged. Each nested object goes through its matching static converter class, which either
 * wraps it in a new adapter or returns the object an existing adapter already wraps.
 */
using System;
using System.AddIn.Pipeline;
using AddInView;
using ExportContract;
namespace AddInSideAdapter
{
	
	/// <summary>
	/// The AddInAdapter attribute marks this class as an add-in-side adapter that the pipeline
	/// builds around the incoming contract.
	/// </summary>
	[AddInAdapter()]
	public class ContributionReasonsRelatedFieldsContractToViewAddInAdapter : AddInView.ContributionReasonsRelatedFields
	{
		
		/// <summary>
		/// Every value comes from this reference, and GetSourceContract returns it unchanged.
		/// </summary>
		private IContributionReasonsRelatedFieldsContract _contract;
		
		/// <summary>
		/// ContractHandle takes a lifetime token on the contract, so the contract stays usable for
		/// as long as this adapter holds the handle.
		/// </summary>
		private ContractHandle _handle;
		
		public ContributionReasonsRelatedFieldsContractToViewAddInAdapter(IContributionReasonsRelatedFieldsContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~ContributionReasonsRelatedFieldsContractToViewAddInAdapter()
		{
		}
		
		public override int Reason
		{
			get
			{
				return this._contract.Reason;
			}
			set
			{
				this._contract.Reason = value;
			}
		}
		
		public override DateTime ContributionReasonEffectiveDate
		{
			get
			{
				return this._contract.ContributionReasonEffectiveDate;
			}
			set
			{
				this._contract.ContributionReasonEffectiveDate = value;
			}
		}
		
		public override MemberEarningsForFamilyLeave MemberEarningsForFamilyLeave
		{
			get
			{
				// A contract that is not a local view-to-contract wrapper gets a new view adapter
				// on every read, so two reads need not yield the same view object.
				return MemberEarningsForFamilyLeaveAddInAdapter.ContractToViewAdapter(this._contract.MemberEarningsForFamilyLeave);
			}
			set
			{
				// A view that already wraps a contract gives back that contract rather than
				// gaining a second wrapper layer.
				this._contract.MemberEarningsForFamilyLeave = MemberEarningsForFamilyLeaveAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override PaymentSource NewPaymentSource
		{
			get
			{
				return PaymentSourceAddInAdapter.ContractToViewAdapter(this._contract.NewPaymentSource);
			}
			set
			{
				this._contract.NewPaymentSource = PaymentSourceAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override Group Group
		{
			get
			{
				return GroupAddInAdapter.ContractToViewAdapter(this._contract.Group);
			}
			set
			{
				this._contract.Group = GroupAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override NewOrSecondGroupContributions NewOrSecondGroupContributions
		{
			get
			{
				return NewOrSecondGroupContributionsAddInAdapter.ContractToViewAdapter(this._contract.NewOrSecondGroupContributions);
			}
			set
			{
				this._contract.NewOrSecondGroupContributions = NewOrSecondGroupContributionsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override OptOutDetails OptOutDetails
		{
			get
			{
				return OptOutDetailsAddInAdapter.ContractToViewAdapter(this._contract.OptOutDetails);
			}
			set
			{
				this._contract.OptOutDetails = OptOutDetailsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		public override SecondEnrolmentContributions SecondEnrolmentContributions
		{
			get
			{
				return SecondEnrolmentContributionsAddInAdapter.ContractToViewAdapter(this._contract.SecondEnrolmentContributions);
			}
			set
			{
				this._contract.SecondEnrolmentContributions = SecondEnrolmentContributionsAddInAdapter.ViewToContractAdapter(value);
			}
		}
		
		/// <summary>
		/// Lets a converter return the original contract when this adapter is sent back, instead of
		/// nesting another adapter.
		/// </summary>
		internal IContributionReasonsRelatedFieldsContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
