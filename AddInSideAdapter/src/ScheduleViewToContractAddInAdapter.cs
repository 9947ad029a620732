/*
 * Exposes a Schedule view as IScheduleContract through ContractBase. Each of the six values is
 * read from or written to the view when the member is called, so the contract side always sees the
 * view's current state.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	public class ScheduleViewToContractAddInAdapter : ContractBase, IScheduleContract, IContract
	{
		
		/// <summary>
		/// Holds the only reference that every property and GetSourceView use.
		/// </summary>
		private Schedule _view;
		
		public ScheduleViewToContractAddInAdapter(Schedule view)
		{
			this._view = view;
		}
		
		public virtual double PensionableEarnings
		{
			get
			{
				return this._view.PensionableEarnings;
			}
			set
			{
				this._view.PensionableEarnings = value;
			}
		}
		
		public virtual double EmployerContribution
		{
			get
			{
				return this._view.EmployerContribution;
			}
			set
			{
				this._view.EmployerContribution = value;
			}
		}
		
		public virtual double MemberContribution
		{
			get
			{
				return this._view.MemberContribution;
			}
			set
			{
				this._view.MemberContribution = value;
			}
		}
		
		/// <summary>
		/// PayPeriod passes through as an int, with no validation or range check at this layer.
		/// </summary>
		public virtual int PayPeriod
		{
			get
			{
				return this._view.PayPeriod;
			}
			set
			{
				this._view.PayPeriod = value;
			}
		}
		
		public virtual double GrossEarnings
		{
			get
			{
				return this._view.GrossEarnings;
			}
			set
			{
				this._view.GrossEarnings = value;
			}
		}
		
		public virtual double QualifyingEarnings
		{
			get
			{
				return this._view.QualifyingEarnings;
			}
			set
			{
				this._view.QualifyingEarnings = value;
			}
		}

        /// <summary>
        /// Lets the converter return this exact view when the adapter is passed back inside the
        /// AppDomain.
        /// </summary>
        internal Schedule GetSourceView()
		{
			return this._view;
		}
	}
}
