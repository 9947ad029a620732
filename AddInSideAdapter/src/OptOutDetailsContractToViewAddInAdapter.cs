/*
 * Presents an IOptOutDetailsContract as the add-in's OptOutDetails view. Each of its five values
 * (reference number, the bool and nullable notice flags, and two dates) is read from and written
 * to the contract on every access. Nothing is stored locally.
 */
using System;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	
	[AddInAdapter()]
	public class OptOutDetailsContractToViewAddInAdapter : AddInView.OptOutDetails
	{
		
		private IOptOutDetailsContract _contract;
		
		/// <summary>
		/// The handle takes a lifetime token on the contract for as long as the adapter holds it.
		/// </summary>
		private ContractHandle _handle;
		
		public OptOutDetailsContractToViewAddInAdapter(IOptOutDetailsContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~OptOutDetailsContractToViewAddInAdapter()
		{
		}
		
		public override string OptOutReferenceNumber
		{
			get
			{
				return this._contract.OptOutReferenceNumber;
			}
			set
			{
				this._contract.OptOutReferenceNumber = value;
			}
		}
		
		/// <summary>
		/// This adapter does not derive this bool from the nullable _optOutNoticeReceivedInTime
		/// below, or the reverse; each is forwarded on its own.
		/// </summary>
		public override bool OptOutNoticeReceivedInTime
		{
			get
			{
				return this._contract.OptOutNoticeReceivedInTime;
			}
			set
			{
				this._contract.OptOutNoticeReceivedInTime = value;
			}
		}
		
		/// <summary>
		/// The value is nullable, so null passes through unchanged in both directions.
		/// </summary>
		public override Nullable<bool> _optOutNoticeReceivedInTime
		{
			get
			{
				return this._contract._optOutNoticeReceivedInTime;
			}
			set
			{
				this._contract._optOutNoticeReceivedInTime = value;
			}
		}
		
		public override DateTime ContributionsCeasedDate
		{
			get
			{
				return this._contract.ContributionsCeasedDate;
			}
			set
			{
				this._contract.ContributionsCeasedDate = value;
			}
		}
		
		public override DateTime OptOutDate
		{
			get
			{
				return this._contract.OptOutDate;
			}
			set
			{
				this._contract.OptOutDate = value;
			}
		}
		
		/// <summary>
		/// Lets OptOutDetailsAddInAdapter return the original contract when this adapter is
		/// converted back.
		/// </summary>
		internal IOptOutDetailsContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
