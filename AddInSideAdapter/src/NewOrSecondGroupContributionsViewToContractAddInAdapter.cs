/*
 * Exposes a NewOrSecondGroupContributions view as a contract through ContractBase. Each of the
 * three amounts is read from or written to the view on every call, with no conversion or rounding.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using ExportContract;
using AddInView;
namespace AddInSideAdapter
{
	public class NewOrSecondGroupContributionsViewToContractAddInAdapter : ContractBase, INewOrSecondGroupContributionsContract, IContract
	{
		
		/// <summary>
		/// Holds the only reference that every property and GetSourceView use.
		/// </summary>
		private NewOrSecondGroupContributions _view;
		
		public NewOrSecondGroupContributionsViewToContractAddInAdapter(NewOrSecondGroupContributions view)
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
        /// Lets the converter return the original view when this adapter is passed back inside the
        /// AppDomain.
        /// </summary>
        internal NewOrSecondGroupContributions GetSourceView()
		{
			return this._view;
		}
	}
}
