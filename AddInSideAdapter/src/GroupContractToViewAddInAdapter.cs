/*
 * Wraps an IGroupContract as the add-in's Group view, forwarding the two names and the change
 * effective date to the contract on every get and set.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	
	[AddInAdapter()]
	public class GroupContractToViewAddInAdapter : AddInView.Group
	{
		
		private IGroupContract _contract;
		
		/// <summary>
		/// Keeps a lifetime token on the contract while the adapter holds it, so the contract is
		/// not released from under the add-in.
		/// </summary>
		private ContractHandle _handle;
		
		public GroupContractToViewAddInAdapter(IGroupContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~GroupContractToViewAddInAdapter()
		{
		}
		
		public override string NewOrSecondGroupName
		{
			get
			{
				return this._contract.NewOrSecondGroupName;
			}
			set
			{
				this._contract.NewOrSecondGroupName = value;
			}
		}
		
		public override DateTime GroupChangeEffectiveDate
		{
			get
			{
				return this._contract.GroupChangeEffectiveDate;
			}
			set
			{
				this._contract.GroupChangeEffectiveDate = value;
			}
		}
		
		public override string GroupName
		{
			get
			{
				return this._contract.GroupName;
			}
			set
			{
				this._contract.GroupName = value;
			}
		}
		
		/// <summary>
		/// Lets GroupAddInAdapter.ViewToContractAdapter return the original contract when this
		/// adapter comes back, avoiding a second wrapper.
		/// </summary>
		internal IGroupContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
