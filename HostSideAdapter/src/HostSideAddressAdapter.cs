/*
 * Converts address data in both directions between the host view type Address and
 * IAddressContract, the interface that crosses the add-in boundary. AddressHostAdapter is the
 * entry point. Each of its static methods either unwraps an adapter built in this AppDomain back
 * to the object inside it, or wraps the argument in a new adapter. Neither adapter stores address
 * values: each get or set goes straight to the wrapped object, so values are read live on every
 * access.
 */
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Presents a contract as an Address view. AddressHostAdapter.ViewToContractAdapter checks for
    /// this exact type so it can return the original contract instead of adding a second layer of
    /// wrapping.
    /// </summary>
    public class AddressContractToViewHostSideAdapter : Address
    {
        private IAddressContract _contract;
        /// <summary>
        /// Never read after construction. The ContractHandle takes a lifetime token on the
        /// contract, and keeping it referenced here keeps that token held while this adapter is
        /// reachable.
        /// </summary>
        private ContractHandle _handle;
        public AddressContractToViewHostSideAdapter(IAddressContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~AddressContractToViewHostSideAdapter() { }




        /// <summary>
        /// The properties below have no caching, so when the contract lives in another AppDomain
        /// every access is a remote call.
        /// </summary>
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

        /// <summary>
        /// Lets the unwrap path in AddressHostAdapter return the original contract, so a round trip
        /// keeps the same contract object.
        /// </summary>
        internal IAddressContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class AddressHostAdapter
    {
        internal static Address ContractToViewAdapter(IAddressContract contract)
        {
            // The out-of-domain test comes first, so GetType and the cast only ever run on a local
            // object. The type test is exact, so a subclass of the view-to-contract adapter is not
            // unwrapped. For example, view V goes out through ViewToContractAdapter as wrapper W;
            // when W comes back here, V itself is returned.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(AddressViewToContractHostSideAdapter)))
            {
                return ((AddressViewToContractHostSideAdapter)contract).GetSourceView();
            }
            // Every other contract, including one from another AppDomain, gets a new wrapper on
            // each call. Two calls with the same contract therefore return different view objects.
            return new AddressContractToViewHostSideAdapter(contract);
        }

        internal static IAddressContract ViewToContractAdapter(Address view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(AddressContractToViewHostSideAdapter)))
            {
                return ((AddressContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new AddressViewToContractHostSideAdapter(view);
        }
    }

    /// <summary>
    /// Exposes a host Address as an IAddressContract. ContractBase supplies the IContract members,
    /// including lifetime-token handling.
    /// </summary>
    public class AddressViewToContractHostSideAdapter : ContractBase, IAddressContract
    {
        private Address _view;
        public AddressViewToContractHostSideAdapter(Address view)
        {
            this._view = view;
        }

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

        internal Address GetSourceView()
        {
            return _view;
        }
    }

}
