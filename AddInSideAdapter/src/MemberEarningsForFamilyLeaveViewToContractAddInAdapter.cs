/*
 * Exposes a MemberEarningsForFamilyLeave view as a contract through ContractBase, passing the one
 * double straight to and from the view.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	public class MemberEarningsForFamilyLeaveViewToContractAddInAdapter : ContractBase, IMemberEarningsForFamilyLeaveContract, IContract
	{
		
		private MemberEarningsForFamilyLeave _view;
		
		public MemberEarningsForFamilyLeaveViewToContractAddInAdapter(MemberEarningsForFamilyLeave view)
		{
			this._view = view;
		}
		
		public virtual double EmployeeEarningsFamilyLeave
		{
			get
			{
				return this._view.EmployeeEarningsFamilyLeave;
			}
			set
			{
				this._view.EmployeeEarningsFamilyLeave = value;
			}
		}
		
		/// <summary>
		/// Lets the converter recover this exact view when the contract comes back inside the
		/// AppDomain.
		/// </summary>
		internal MemberEarningsForFamilyLeave GetSourceView()
		{
			return this._view;
		}
	}
}
