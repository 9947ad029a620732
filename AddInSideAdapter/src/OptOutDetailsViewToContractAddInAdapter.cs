/*
 * Exposes an OptOutDetails view as IOptOutDetailsContract through ContractBase. All five members
 * are forwarded to the view when they are called, with no conversion.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	
	public class OptOutDetailsViewToContractAddInAdapter : ContractBase, IOptOutDetailsContract, IContract
	{
		
		/// <summary>
		/// This is the only state; every property delegates to it.
		/// </summary>
		private OptOutDetails _view;
		
		public OptOutDetailsViewToContractAddInAdapter(OptOutDetails view)
		{
			this._view = view;
		}
		
		public virtual string OptOutReferenceNumber
		{
			get
			{
				return this._view.OptOutReferenceNumber;
			}
			set
			{
				this._view.OptOutReferenceNumber = value;
			}
		}
		
		/// <summary>
		/// This adapter keeps no link between the bool flag and the nullable one; each reaches the
		/// view separately.
		/// </summary>
		public virtual bool OptOutNoticeReceivedInTime
		{
			get
			{
				return this._view.OptOutNoticeReceivedInTime;
			}
			set
			{
				this._view.OptOutNoticeReceivedInTime = value;
			}
		}
		
		/// <summary>
		/// Null is passed to and from the view as it is.
		/// </summary>
		public virtual Nullable<bool> _optOutNoticeReceivedInTime
		{
			get
			{
				return this._view._optOutNoticeReceivedInTime;
			}
			set
			{
				this._view._optOutNoticeReceivedInTime = value;
			}
		}
		
		public virtual DateTime ContributionsCeasedDate
		{
			get
			{
				return this._view.ContributionsCeasedDate;
			}
			set
			{
				this._view.ContributionsCeasedDate = value;
			}
		}
		
		public virtual DateTime OptOutDate
		{
			get
			{
				return this._view.OptOutDate;
			}
			set
			{
				this._view.OptOutDate = value;
			}
		}
		
		/// <summary>
		/// Lets the converter return this exact view when the adapter comes back within the
		/// AppDomain.
		/// </summary>
		internal OptOutDetails GetSourceView()
		{
			return this._view;
		}
	}
}
