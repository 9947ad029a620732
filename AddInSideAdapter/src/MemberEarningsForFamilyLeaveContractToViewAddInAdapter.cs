/*
 * Presents an IMemberEarningsForFamilyLeaveContract as the add-in's view. Its single
 * EmployeeEarningsFamilyLeave value is forwarded to the contract on each access, with no local
 * copy.
 */
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	[AddInAdapter()]
	public class MemberEarningsForFamilyLeaveContractToViewAddInAdapter : AddInView.MemberEarningsForFamilyLeave
	{
		
		private IMemberEarningsForFamilyLeaveContract _contract;
		
		/// <summary>
		/// Holds a lifetime token on the contract for as long as the adapter keeps this handle.
		/// </summary>
		private ContractHandle _handle;
		
		public MemberEarningsForFamilyLeaveContractToViewAddInAdapter(IMemberEarningsForFamilyLeaveContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~MemberEarningsForFamilyLeaveContractToViewAddInAdapter()
		{
		}
		
		public override double EmployeeEarningsFamilyLeave
		{
			get
			{
				return this._contract.EmployeeEarningsFamilyLeave;
			}
			set
			{
				this._contract.EmployeeEarningsFamilyLeave = value;
			}
		}
		
		/// <summary>
		/// Gives the converter the original contract back, so a view-to-contract round trip adds no
		/// wrapper.
		/// </summary>
		internal IMemberEarningsForFamilyLeaveContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
