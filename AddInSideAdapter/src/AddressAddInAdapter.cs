/*
 * Bridges address data across the add-in boundary in both directions.
 * AddressContractToViewAddInAdapter presents an IAddressContract as an AddInView.Address.
 * AddressViewToContractAddInAdapter presents such a view as a contract. Both forward every
 * property read and write to the object they wrap and store no values of their own.
 * AddressAddInAdapter picks between them, and when it is handed an adapter that already wraps the
 * other side it returns the wrapped original instead of layering a second adapter on top.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    public class AddressContractToViewAddInAdapter : AddInView.Address
    {
        /// <summary>
        /// Every override below reads and writes this contract directly, so a value set on the view
        /// is visible on the contract at once.
        /// </summary>
        private ExportContract.IAddressContract _contract;
        /// <summary>
        /// Held for the adapter's lifetime: the handle takes a lifetime token on the contract when
        /// constructed and gives it up when released or finalized, which keeps the contract alive
        /// across the boundary.
        /// </summary>
        private ContractHandle _handle;

        public AddressContractToViewAddInAdapter(ExportContract.IAddressContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~AddressContractToViewAddInAdapter()
        {
        }

        #region "Overridden Properties"

        public override string AddressLine2
        {
            get
            {
                return _contract.AddressLine2;
            }
            set
            {
                _contract.AddressLine2 = value;
            }
        }

        public override string CountryName
        {
            get
            {
                return _contract.CountryName;
            }
            set
            {
                _contract.CountryName = value;
            }
        }

        public override string County
        {
            get
            {
                return _contract.County;
            }
            set
            {
                _contract.County = value;
            }
        }

        public override string PostCode
        {
            get
            {
                return _contract.PostCode;
            }
            set
            {
                _contract.PostCode = value;
            }
        }

        public override string TownOrCity
        {
            get
            {
                return _contract.TownOrCity;
            }
            set
            {
                _contract.TownOrCity = value;
            }
        }

        public override string AddressLine1
        {
            get
            {
                return _contract.AddressLine1;
            }
            set
            {
                _contract.AddressLine1 = value;
            }
        }
        #endregion

        /// <summary>
        /// Lets AddressAddInAdapter.ViewToContractAdapter unwrap this adapter and return the
        /// original contract when the view is sent back the other way.
        /// </summary>
        internal ExportContract.IAddressContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class AddressAddInAdapter
    {
        /// <summary>
        /// Round trip example: view V is wrapped as contract C, an
        /// AddressViewToContractAddInAdapter, and C is passed back in here; the result is V itself,
        /// not a new adapter around C. The test uses exact type equality, so a subclass of the
        /// adapter is wrapped again, and an object outside this AppDomain (a remoting proxy) is
        /// always wrapped.
        /// </summary>
        internal static AddInView.Address ContractToViewAdapter(ExportContract.IAddressContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(AddressViewToContractAddInAdapter)))
                return ((AddressViewToContractAddInAdapter)contract).GetSourceView();
            else
                return new AddressContractToViewAddInAdapter(contract);
        }

        internal static ExportContract.IAddressContract ViewToContractAdapter(AddInView.Address view)
        {
            // Mirror of ContractToViewAdapter: an AddressContractToViewAddInAdapter living in this
            // domain is unwrapped to its source contract, and any other view gets a new
            // AddressViewToContractAddInAdapter.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(AddressContractToViewAddInAdapter)))
                return ((AddressContractToViewAddInAdapter)view).GetSourceContract();
            else
                return new AddressViewToContractAddInAdapter(view);
        }

    }


    /// <summary>
    /// Derives from ContractBase, which supplies the IContract lifetime token members that the
    /// ContractHandle on the other side relies on.
    /// </summary>
    public class AddressViewToContractAddInAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IAddressContract
    {
        private AddInView.Address _view;

        public AddressViewToContractAddInAdapter(AddInView.Address view)
        {
            _view = view;
        }

        #region "IAddressContract Implementations"

        public virtual string AddressLine2
        {
            get
            {
                return _view.AddressLine2;
            }
            set
            {
                _view.AddressLine2 = value;
            }
        }
        public virtual string CountryName
        {
            get
            {
                return _view.CountryName;
            }
            set
            {
                _view.CountryName = value;
            }
        }
        public virtual string County
        {
            get
            {
                return _view.County;
            }
            set
            {
                _view.County = value;
            }
        }
        public virtual string PostCode
        {
            get
            {
                return _view.PostCode;
            }
            set
            {
                _view.PostCode = value;
            }
        }
        public virtual string TownOrCity
        {
            get
            {
                return _view.TownOrCity;
            }
            set
            {
                _view.TownOrCity = value;
            }
        }
        public virtual string AddressLine1
        {
            get
            {
                return _view.AddressLine1;
            }
            set
            {
                _view.AddressLine1 = value;
            }
        }

        /// <summary>
        /// Read by AddressAddInAdapter.ContractToViewAdapter so that it returns the wrapped view
        /// instead of wrapping this adapter again.
        /// </summary>
        internal AddInView.Address GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
