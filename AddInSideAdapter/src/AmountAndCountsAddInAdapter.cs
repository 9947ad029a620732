/*
 * Carries three double-valued amount and count figures across the add-in boundary in both
 * directions. The contract-to-view adapter forwards each get and set to an
 * IAmountAndCountsContract. The view-to-contract adapter forwards them to an
 * AddInView.AmountAndCounts. AmountAndCountsAddInAdapter picks which adapter to build, and it
 * unwraps an existing adapter of the opposite kind instead of nesting one inside another.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    /// <summary>
    /// AddInAdapter marks this class so the pipeline can find it as an add-in-side adapter; the
    /// pipeline builds it through the public constructor that takes the contract.
    /// </summary>
    [AddInAdapter]
    public class AmountAndCountsContractToViewAddInAdapter : AddInView.AmountAndCounts
    {
        private ExportContract.IAmountAndCountsContract _contract;
        /// <summary>
        /// Keeps a lifetime token on _contract for as long as this adapter lives, so the contract
        /// is not released while the view is still in use.
        /// </summary>
        private ContractHandle _handle;

        public AmountAndCountsContractToViewAddInAdapter(ExportContract.IAmountAndCountsContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~AmountAndCountsContractToViewAddInAdapter()
        {
        }

        #region "Overridden Properties"

        public override double AmountForCorrectedMembers
        {
            get
            {
                return _contract.AmountForCorrectedMembers;
            }
            set
            {
                _contract.AmountForCorrectedMembers = value;
            }
        }

        /// <summary>
        /// Declared double on both the view and the contract even though it holds a count, so a
        /// value such as 3 round-trips as 3.0 with no conversion here.
        /// </summary>
        public override double CountOfPendingMembers
        {
            get
            {
                return _contract.CountOfPendingMembers;
            }
            set
            {
                _contract.CountOfPendingMembers = value;
            }
        }

        public override double TotalAmountPayable
        {
            get
            {
                return _contract.TotalAmountPayable;
            }
            set
            {
                _contract.TotalAmountPayable = value;
            }
        }
        #endregion

        internal ExportContract.IAmountAndCountsContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class AmountAndCountsAddInAdapter
    {
        /// <summary>
        /// Example: an AmountAndCountsViewToContractAddInAdapter built in this domain and passed
        /// back in returns its original view. A proxy from another AppDomain, or any other contract
        /// type, gets a fresh wrapper.
        /// </summary>
        internal static AddInView.AmountAndCounts ContractToViewAdapter(ExportContract.IAmountAndCountsContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(AmountAndCountsViewToContractAddInAdapter)))
                return ((AmountAndCountsViewToContractAddInAdapter)contract).GetSourceView();
            else
                return new AmountAndCountsContractToViewAddInAdapter(contract);
        }

        internal static ExportContract.IAmountAndCountsContract ViewToContractAdapter(AddInView.AmountAndCounts view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(AmountAndCountsContractToViewAddInAdapter)))
                return ((AmountAndCountsContractToViewAddInAdapter)view).GetSourceContract();
            else
                return new AmountAndCountsViewToContractAddInAdapter(view);
        }

    }


    /// <summary>
    /// ContractBase supplies the IContract lifetime token members needed by anything handed across
    /// the boundary; the properties just pass values to and from _view.
    /// </summary>
    public class AmountAndCountsViewToContractAddInAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IAmountAndCountsContract
    {
        private AddInView.AmountAndCounts _view;

        public AmountAndCountsViewToContractAddInAdapter(AddInView.AmountAndCounts view)
        {
            _view = view;
        }

        #region "IAmountAndCountsContract Implementations"

        public virtual double AmountForCorrectedMembers
        {
            get
            {
                return _view.AmountForCorrectedMembers;
            }
            set
            {
                _view.AmountForCorrectedMembers = value;
            }
        }
        public virtual double CountOfPendingMembers
        {
            get
            {
                return _view.CountOfPendingMembers;
            }
            set
            {
                _view.CountOfPendingMembers = value;
            }
        }
        public virtual double TotalAmountPayable
        {
            get
            {
                return _view.TotalAmountPayable;
            }
            set
            {
                _view.TotalAmountPayable = value;
            }
        }

        internal AddInView.AmountAndCounts GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
