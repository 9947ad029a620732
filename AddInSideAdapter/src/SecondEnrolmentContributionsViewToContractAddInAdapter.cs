/*
 * Exposes a SecondEnrolmentContributions view as a contract through ContractBase. The three double
 * values are forwarded to the view on every call, with no conversion or rounding.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	public class SecondEnrolmentContributionsViewToContractAddInAdapter : ContractBase, ISecondEnrolmentContributionsContract, IContract
	{
		
		/// <summary>
		/// This is the only state; all members delegate to it.
		/// </summary>
		private SecondEnrolmentContributions _view;
		
		public SecondEnrolmentContributionsViewToContractAddInAdapter(SecondEnrolmentContributions view)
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
        /// Lets the converter return the original view when this adapter comes back within the
        /// AppDomain.
        /// </summary>
        internal SecondEnrolmentContributions GetSourceView()
		{
			return this._view;
		}
	}
}
