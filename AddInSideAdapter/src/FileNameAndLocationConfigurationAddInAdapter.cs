/*
 * Exposes file and location settings across the add-in boundary as four string properties: output
 * location, log location, XSD folder and database connection string. One adapter turns an
 * IFileNameAndLocationConfigurationContract into an AddInView.FileLocationConfiguration and the
 * other does the reverse. Each forwards every get and set without keeping a copy. The
 * configuration adapters reach both through FileNameAndLocationConfigurationAddInAdapter for their
 * nested FileLocations section, and that helper unwraps an existing adapter rather than stacking a
 * new one.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;


namespace AddInSideAdapter
{
    /// <summary>
    /// Created by the static helper below, for example when a configuration's FileLocations is read
    /// on the add-in side.
    /// </summary>
    public class FileNameAndLocationConfigurationContractToViewAddInSideAdapter : AddInView.FileLocationConfiguration
    {

        private ExportContract.IFileNameAndLocationConfigurationContract _contract;
        /// <summary>
        /// Keeps the contract's lifetime token for as long as this adapter exists.
        /// </summary>
        private ContractHandle _handle;

        public FileNameAndLocationConfigurationContractToViewAddInSideAdapter(ExportContract.IFileNameAndLocationConfigurationContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~FileNameAndLocationConfigurationContractToViewAddInSideAdapter()
        {
        }

        #region "Overridden Properties"

        /// <summary>
        /// Strings, including null, pass through unchanged in both directions; no path
        /// normalisation happens at this layer.
        /// </summary>
        public override string FileOutputLocation
        {
            get
            {
                return _contract.FileOutputLocation;
            }
            set
            {
                _contract.FileOutputLocation = value;
            }
        }

        public override string LogLocation
        {
            get
            {
                return _contract.LogLocation;
            }
            set
            {
                _contract.LogLocation = value;
            }
        }

        public override string XsdFolder
        {
            get
            {
                return _contract.XsdFolder;
            }
            set
            {
                _contract.XsdFolder = value;
            }
        }

        public override string DatabaseConnectionString
        {
            get
            {
                return _contract.DatabaseConnectionString;
            }
            set
            {
                _contract.DatabaseConnectionString = value;
            }
        }
        #endregion

        internal ExportContract.IFileNameAndLocationConfigurationContract GetSourceContract()
        {
            return _contract;
        }
    }

    public class FileNameAndLocationConfigurationAddInAdapter
    {
        /// <summary>
        /// Trace: reading Configuration.FileLocations on the add-in side calls this with the
        /// contract's FileNameAndLocations. If that contract is a
        /// FileNameAndLocationConfigurationViewToContractAddInSideAdapter in this domain, the view
        /// it wraps is returned as is; otherwise a new contract-to-view adapter is built.
        /// </summary>
        internal static AddInView.FileLocationConfiguration ContractToViewAdapter(ExportContract.IFileNameAndLocationConfigurationContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(FileNameAndLocationConfigurationViewToContractAddInSideAdapter)))
                return ((FileNameAndLocationConfigurationViewToContractAddInSideAdapter)contract).GetSourceView();
            else
                return new FileNameAndLocationConfigurationContractToViewAddInSideAdapter(contract);
        }
        /// <summary>
        /// Reverse of ContractToViewAdapter. It is used when FileLocations is written on the add-in
        /// side, or read on the contract side.
        /// </summary>
        internal static ExportContract.IFileNameAndLocationConfigurationContract ViewToContractAdapter(AddInView.FileLocationConfiguration view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(FileNameAndLocationConfigurationContractToViewAddInSideAdapter)))
                return ((FileNameAndLocationConfigurationContractToViewAddInSideAdapter)view).GetSourceContract();
            else
                return new FileNameAndLocationConfigurationViewToContractAddInSideAdapter(view);
        }

    }


    /// <summary>
    /// Derives from ContractBase for the lifetime token handling needed when it is passed across
    /// the boundary.
    /// </summary>
    public class FileNameAndLocationConfigurationViewToContractAddInSideAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IFileNameAndLocationConfigurationContract
    {
        private AddInView.FileLocationConfiguration _view;

        public FileNameAndLocationConfigurationViewToContractAddInSideAdapter(AddInView.FileLocationConfiguration view)
        {
            _view = view;
        }

        #region "IFileNameAndLocationConfigurationContract Implementations"

        public virtual string FileOutputLocation
        {
            get
            {
                return _view.FileOutputLocation;
            }
            set
            {
                _view.FileOutputLocation = value;
            }
        }
        public virtual string LogLocation
        {
            get
            {
                return _view.LogLocation;
            }
            set
            {
                _view.LogLocation = value;
            }
        }
        public virtual string XsdFolder
        {
            get
            {
                return _view.XsdFolder;
            }
            set
            {
                _view.XsdFolder = value;
            }
        }
        public virtual string DatabaseConnectionString
        {
            get
            {
                return _view.DatabaseConnectionString;
            }
            set
            {
                _view.DatabaseConnectionString = value;
            }
        }

        /// <summary>
        /// Lets the helper return the original view on a round trip.
        /// </summary>
        internal AddInView.FileLocationConfiguration GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
