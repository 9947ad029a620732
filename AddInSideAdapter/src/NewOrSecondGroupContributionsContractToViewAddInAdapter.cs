/*
 * Presents an INewOrSecondGroupContributionsContract as the add-in's view. PensionableEarnings,
 * EmployerContribution and MemberContribution are each read from and written to the contract on
 * each access, so the adapter never holds stale figures. For example, setting MemberContribution
 * to 50.0 reaches the contract at once, and the next read returns whatever the contract then
 * reports.
 */
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	[AddInAdapter()]
	public class NewOrSecondGroupContributionsContractToViewAddInAdapter : AddInView.NewOrSecondGroupContributions
	{
		
		private INewOrSecondGroupContributionsContract _contract;
		
		/// <summary>
		/// The handle keeps a lifetime token on the contract while the adapter holds it.
		/// </summary>
		private ContractHandle _handle;
		
		public NewOrSecondGroupContributionsContractToViewAddInAdapter(INewOrSecondGroupContributionsContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~NewOrSecondGroupContributionsContractToViewAddInAdapter()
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
        /// Lets the converter return the original contract instead of wrapping this adapter again.
        /// </summary>
        internal INewOrSecondGroupContributionsContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
