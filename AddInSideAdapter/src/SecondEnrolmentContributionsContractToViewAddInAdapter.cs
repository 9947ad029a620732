/*
 * Presents an ISecondEnrolmentContributionsContract as the add-in's view. Pensionable earnings and
 * the employer and member contributions are each fetched from or written to the contract on every
 * access, so the values always reflect the contract. For example, assigning 120.5 to
 * EmployerContribution sets it on the contract immediately.
 */
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	[AddInAdapter()]
	public class SecondEnrolmentContributionsContractToViewAddInAdapter : AddInView.SecondEnrolmentContributions
	{
		
		private ISecondEnrolmentContributionsContract _contract;
		
		/// <summary>
		/// The handle takes a lifetime token on the contract for as long as the adapter holds it.
		/// </summary>
		private ContractHandle _handle;
		
		public SecondEnrolmentContributionsContractToViewAddInAdapter(ISecondEnrolmentContributionsContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}
		
		~SecondEnrolmentContributionsContractToViewAddInAdapter()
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
        /// Lets the converter return the original contract rather than wrap this adapter again.
        /// </summary>
        internal ISecondEnrolmentContributionsContract GetSourceContract()
		{
			return this._contract;
		}
	}
}
