/*
 * Presents an IScheduleContract as the add-in's Schedule view. Five doubles and the integer
 * PayPeriod are forwarded to the contract on every get and set, unchanged and without caching. For
 * example, setting GrossEarnings to 2000.0 and then reading QualifyingEarnings returns whatever
 * the contract reports, because this adapter computes nothing between the fields.
 */
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	[AddInAdapter()]
	public class ScheduleContractToViewAddInAdapter : AddInView.Schedule
	{
		
		private IScheduleContract _contract;
		
		/// <summary>
		/// The handle keeps a lifetime token on the contract while the adapter holds it.
		/// </summary>
		private ContractHandle _handle;
		
		public ScheduleContractToViewAddInAdapter(IScheduleContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~ScheduleContractToViewAddInAdapter()
		{
		}
		
		public override double PensionableEarnings
		{
			get
			{
				return this._contract.PensionableEarnings;
			}
			set
			{
				this._contract.PensionableEarnings = value;
			}
		}
		
		public override double EmployerContribution
		{
			get
			{
				return this._contract.EmployerContribution;
			}
			set
			{
				this._contract.EmployerContribution = value;
			}
		}
		
		public override double MemberContribution
		{
			get
			{
				return this._contract.MemberContribution;
			}
			set
			{
				this._contract.MemberContribution = value;
			}
		}
		
		/// <summary>
		/// The value is an int and passes through as it is, with no range check here.
		/// </summary>
		public override int PayPeriod
		{
			get
			{
				return this._contract.PayPeriod;
			}
			set
			{
				this._contract.PayPeriod = value;
			}
		}
		
		public override double GrossEarnings
		{
			get
			{
				return this._contract.GrossEarnings;
			}
			set
			{
				this._contract.GrossEarnings = value;
			}
		}
		
		public override double QualifyingEarnings
		{
			get
			{
				return this._contract.QualifyingEarnings;
			}
			set
			{
				this._contract.QualifyingEarnings = value;
			}
		}

        /// <summary>
        /// Lets ScheduleAddInAdapter return the original contract instead of wrapping this adapter
        /// again.
        /// </summary>
        internal IScheduleContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
