/*
 * Adapts the configuration object across the add-in boundary, including its nested web and
 * file-location sections. Scalar settings are forwarded directly. Enum settings are converted by
 * casting between the view's nested enums and the contract's enums. The two nested sections go
 * through WebConfigurationAddInAdapter and FileNameAndLocationConfigurationAddInAdapter, so each
 * one is wrapped or unwrapped on every access. ConfigurationAddInAdapter chooses the adapter
 * direction and unwraps an adapter that already wraps the opposite side.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    public class ConfigurationContractToViewAddInSideAdapter : AddInView.Configuration
    {
        private ExportContract.IConfigurationContract _contract;
        /// <summary>
        /// Holds a lifetime token on the contract so the contract is not released while this view
        /// adapter is alive.
        /// </summary>
        private ContractHandle _handle;

        public ConfigurationContractToViewAddInSideAdapter(ExportContract.IConfigurationContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~ConfigurationContractToViewAddInSideAdapter()
        {
        }

        #region "Overridden Properties"

        /// <summary>
        /// The cast converts by underlying integer value, not by member name. If a contract member
        /// has value 2, the view receives whichever view member has value 2. The view and contract
        /// enums must therefore keep matching numbers, and a number with no member on the other
        /// side passes through unchanged.
        /// </summary>
        public override AddInView.Configuration.ModeType Mode
        {
            get
            {
                return (AddInView.Configuration.ModeType)_contract.Mode;
            }
            set
            {
                _contract.Mode = (ExportContract.ModeType)value;
            }
        }

        public override AddInView.Configuration.LogType LogLevel
        {
            get
            {
                return (AddInView.Configuration.LogType)_contract.LogLevel;
            }
            set
            {
                _contract.LogLevel = (ExportContract.LogType)value;
            }
        }

        public override AddInView.Configuration.LogMethodType LogMethod
        {
            get
            {
                return (AddInView.Configuration.LogMethodType)_contract.LogMethod;
            }
            set
            {
                _contract.LogMethod = (ExportContract.LogMethodType)value;
            }
        }

        /// <summary>
        /// Uses LogMethodType for audit output too, so the same numeric mapping rule as LogMethod
        /// applies.
        /// </summary>
        public override AddInView.Configuration.LogMethodType AuditMethod
        {
            get
            {
                return (AddInView.Configuration.LogMethodType)_contract.AuditMethod;
            }
            set
            {
                _contract.AuditMethod = (ExportContract.LogMethodType)value;
            }
        }

        public override bool ValidationEnabled
        {
            get
            {
                return _contract.ValidationEnabled;
            }
            set
            {
                _contract.ValidationEnabled = value;
            }
        }

        /// <summary>
        /// Each read builds a new adapter around the current contract value, or unwraps one, so two
        /// reads can return different objects over the same contract; changes made through the
        /// returned view reach the contract directly.
        /// </summary>
        public override AddInView.WebConfiguration Web
        {
            get
            {
                return WebConfigurationAddInAdapter.ContractToViewAdapter(_contract.Web);
            }
            // If value is a web adapter that came from the contract side, its original contract is
            // stored instead of a new wrapper.
            set
            {
                _contract.Web = WebConfigurationAddInAdapter.ViewToContractAdapter(value);
            }
        }

        /// <summary>
        /// The contract calls this section FileNameAndLocations while the view calls it
        /// FileLocations; the two are mapped here.
        /// </summary>
        public override AddInView.FileLocationConfiguration FileLocations
        {
            get
            {
                return FileNameAndLocationConfigurationAddInAdapter.ContractToViewAdapter(_contract.FileNameAndLocations);
            }
            set
            {
                _contract.FileNameAndLocations = FileNameAndLocationConfigurationAddInAdapter.ViewToContractAdapter(value);
            }
        }

        internal ExportContract.IConfigurationContract GetSourceContract()
        {
            return _contract;
        }
        #endregion
    }

    public class ConfigurationAddInAdapter
    {
        /// <summary>
        /// A ConfigurationViewToContractAddInSideAdapter in this AppDomain is unwrapped to its
        /// original view, so a configuration that goes out and comes back is the same object. Every
        /// other contract, including a remoting proxy, gets a new wrapper.
        /// </summary>
        internal static AddInView.Configuration ContractToViewAdapter(ExportContract.IConfigurationContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(ConfigurationViewToContractAddInSideAdapter)))
                return ((ConfigurationViewToContractAddInSideAdapter)contract).GetSourceView();
            else
                return new ConfigurationContractToViewAddInSideAdapter(contract);
        }

        internal static ExportContract.IConfigurationContract ViewToContractAdapter(AddInView.Configuration view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(ConfigurationContractToViewAddInSideAdapter)))
                return ((ConfigurationContractToViewAddInSideAdapter)view).GetSourceContract();
            else
                return new ConfigurationViewToContractAddInSideAdapter(view);
        }
    }


    /// <summary>
    /// Contract-side mirror of the adapter above: enum values are cast back to the contract enums,
    /// and the nested sections use the opposite helper calls, ViewToContractAdapter on get and
    /// ContractToViewAdapter on set.
    /// </summary>
    public class ConfigurationViewToContractAddInSideAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IConfigurationContract
    {
        private AddInView.Configuration _view;

        public ConfigurationViewToContractAddInSideAdapter(AddInView.Configuration view)
        {
            _view = view;
        }

        #region "IConfigurationContract Implementations"

        public virtual ExportContract.ModeType Mode
        {
            get
            {
                return (ExportContract.ModeType)_view.Mode;
            }
            set
            {
                _view.Mode = (AddInView.Configuration.ModeType)value;
            }
        }
        public virtual ExportContract.LogType LogLevel
        {
            get
            {
                return (ExportContract.LogType)_view.LogLevel;
            }
            set
            {
                _view.LogLevel = (AddInView.Configuration.LogType)value;
            }
        }
        public virtual ExportContract.LogMethodType LogMethod
        {
            get
            {
                return (ExportContract.LogMethodType)_view.LogMethod;
            }
            set
            {
                _view.LogMethod = (AddInView.Configuration.LogMethodType)value;
            }
        }
        public virtual ExportContract.LogMethodType AuditMethod
        {
            get
            {
                return (ExportContract.LogMethodType)_view.AuditMethod;
            }
            set
            {
                _view.AuditMethod = (AddInView.Configuration.LogMethodType)value;
            }
        }
        public virtual bool ValidationEnabled
        {
            get
            {
                return _view.ValidationEnabled;
            }
            set
            {
                _view.ValidationEnabled = value;
            }
        }
        /// <summary>
        /// Wraps _view.Web as a contract on each read, unless it is a contract-to-view adapter from
        /// this domain, in which case its source contract is returned.
        /// </summary>
        public virtual ExportContract.IWebConfigurationContract Web
        {
            get
            {
                return WebConfigurationAddInAdapter.ViewToContractAdapter(_view.Web);
            }
            set
            {
                _view.Web = WebConfigurationAddInAdapter.ContractToViewAdapter(value);
            }
        }
        public virtual ExportContract.IFileNameAndLocationConfigurationContract FileNameAndLocations
        {
            get
            {
                return FileNameAndLocationConfigurationAddInAdapter.ViewToContractAdapter(_view.FileLocations);
            }
            set
            {
                _view.FileLocations = FileNameAndLocationConfigurationAddInAdapter.ContractToViewAdapter(value);
            }
        }

        internal AddInView.Configuration GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
