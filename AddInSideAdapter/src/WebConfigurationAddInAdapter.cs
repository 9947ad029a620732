/*
 * Carries the web submission settings across the add-in boundary: endpoint and credentials,
 * product and company identifiers, a date range, a timeout, a per-file size limit and a
 * certificate-error flag. Both adapter classes forward each get and set straight to the wrapped
 * object, so every read crosses the boundary and no value is cached. The configuration adapters
 * call WebConfigurationAddInAdapter when the nested Web section is read or written. It returns the
 * original object when it receives an adapter of the opposite direction from this AppDomain.
 */
using System;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace AddInSideAdapter
{
    /// <summary>
    /// Created by WebConfigurationAddInAdapter.ContractToViewAdapter when a configuration's Web
    /// section is read on the add-in side.
    /// </summary>
    public class WebConfigurationContractToViewAddInSideAdapter : AddInView.WebConfiguration
    {
        private ExportContract.IWebConfigurationContract _contract;
        /// <summary>
        /// Keeps a lifetime token on _contract for as long as this adapter exists, so the contract
        /// behind the Web section stays available.
        /// </summary>
        private ContractHandle _handle;

        public WebConfigurationContractToViewAddInSideAdapter(ExportContract.IWebConfigurationContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~WebConfigurationContractToViewAddInSideAdapter()
        {
        }

        #region "Overridden Properties"

        /// <summary>
        /// Seconds pass through as an int with no conversion; a value of 30 on the contract reads
        /// as 30 here.
        /// </summary>
        public override int RequestTimeoutInSeconds
        {
            get
            {
                return _contract.RequestTimeoutInSeconds;
            }
            set
            {
                _contract.RequestTimeoutInSeconds = value;
            }
        }

        public override string Username
        {
            get
            {
                return _contract.Username;
            }
            set
            {
                _contract.Username = value;
            }
        }

        public override string Password
        {
            get
            {
                return _contract.Password;
            }
            set
            {
                _contract.Password = value;
            }
        }

        /// <summary>
        /// A byte count carried as an int, so the largest limit either side can express is
        /// int.MaxValue, about 2 GB.
        /// </summary>
        public override int MaxBytesPerPostFile
        {
            get
            {
                return _contract.MaxBytesPerPostFile;
            }
            set
            {
                _contract.MaxBytesPerPostFile = value;
            }
        }

        public override string URL
        {
            get
            {
                return _contract.URL;
            }
            set
            {
                _contract.URL = value;
            }
        }

        public override string ProductName
        {
            get
            {
                return _contract.ProductName;
            }
            set
            {
                _contract.ProductName = value;
            }
        }

        public override string ProductVersion
        {
            get
            {
                return _contract.ProductVersion;
            }
            set
            {
                _contract.ProductVersion = value;
            }
        }

        public override string CompanyNo
        {
            get
            {
                return _contract.CompanyNo;
            }
            set
            {
                _contract.CompanyNo = value;
            }
        }

        public override string CompanyName
        {
            get
            {
                return _contract.CompanyName;
            }
            set
            {
                _contract.CompanyName = value;
            }
        }

        /// <summary>
        /// DateTime values are forwarded as they are; no time zone or Kind conversion happens in
        /// this adapter.
        /// </summary>
        public override DateTime ToDate
        {
            get
            {
                return _contract.ToDate;
            }
            set
            {
                _contract.ToDate = value;
            }
        }

        public override DateTime FromDate
        {
            get
            {
                return _contract.FromDate;
            }
            set
            {
                _contract.FromDate = value;
            }
        }

        public override bool IgnoreCertificateErrors
        {
            get
            {
                return _contract.IgnoreCertificateErrors;
            }
            set
            {
                _contract.IgnoreCertificateErrors = value;
            }
        }

        /// <summary>
        /// Lets ViewToContractAdapter return the original contract on a round trip.
        /// </summary>
        internal ExportContract.IWebConfigurationContract GetSourceContract()
        {
            return _contract;
        }
        #endregion
    }

    public class WebConfigurationAddInAdapter
    {
        /// <summary>
        /// Example: ConfigurationContractToViewAddInSideAdapter.Web passes _contract.Web here. If
        /// that contract is a WebConfigurationViewToContractAddInSideAdapter in this domain, the
        /// view it wraps comes back; otherwise a new contract-to-view adapter is built, one per
        /// read.
        /// </summary>
        internal static AddInView.WebConfiguration ContractToViewAdapter(ExportContract.IWebConfigurationContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(WebConfigurationViewToContractAddInSideAdapter)))
                return ((WebConfigurationViewToContractAddInSideAdapter)contract).GetSourceView();
            else
                return new WebConfigurationContractToViewAddInSideAdapter(contract);
        }

        /// <summary>
        /// Called by the Web setter on the view-side configuration adapter and the Web getter on
        /// the contract side; an in-domain WebConfigurationContractToViewAddInSideAdapter is
        /// unwrapped to its contract.
        /// </summary>
        internal static ExportContract.IWebConfigurationContract ViewToContractAdapter(AddInView.WebConfiguration view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(WebConfigurationContractToViewAddInSideAdapter)))
                return ((WebConfigurationContractToViewAddInSideAdapter)view).GetSourceContract();
            else
                return new WebConfigurationViewToContractAddInSideAdapter(view);
        }

    }


    /// <summary>
    /// Exposes a WebConfiguration view as a contract; ContractBase provides the lifetime token
    /// members needed to cross the boundary.
    /// </summary>
    public class WebConfigurationViewToContractAddInSideAdapter : System.AddIn.Pipeline.ContractBase, ExportContract.IWebConfigurationContract
    {
        private AddInView.WebConfiguration _view;

        public WebConfigurationViewToContractAddInSideAdapter(AddInView.WebConfiguration view)
        {
            _view = view;
        }

        #region "IWebConfigurationContract Implementations"

        public virtual int RequestTimeoutInSeconds
        {
            get
            {
                return _view.RequestTimeoutInSeconds;
            }
            set
            {
                _view.RequestTimeoutInSeconds = value;
            }
        }
        public virtual string Username
        {
            get
            {
                return _view.Username;
            }
            set
            {
                _view.Username = value;
            }
        }
        public virtual string Password
        {
            get
            {
                return _view.Password;
            }
            set
            {
                _view.Password = value;
            }
        }
        public virtual int MaxBytesPerPostFile
        {
            get
            {
                return _view.MaxBytesPerPostFile;
            }
            set
            {
                _view.MaxBytesPerPostFile = value;
            }
        }
        public virtual string URL
        {
            get
            {
                return _view.URL;
            }
            set
            {
                _view.URL = value;
            }
        }
        public virtual string ProductName
        {
            get
            {
                return _view.ProductName;
            }
            set
            {
                _view.ProductName = value;
            }
        }
        public virtual string ProductVersion
        {
            get
            {
                return _view.ProductVersion;
            }
            set
            {
                _view.ProductVersion = value;
            }
        }
        public virtual string CompanyNo
        {
            get
            {
                return _view.CompanyNo;
            }
            set
            {
                _view.CompanyNo = value;
            }
        }
        public virtual string CompanyName
        {
            get
            {
                return _view.CompanyName;
            }
            set
            {
                _view.CompanyName = value;
            }
        }
        /// <summary>
        /// FromDate comes before ToDate here, the reverse of the view-side adapter. The order has
        /// no effect because each property maps by name.
        /// </summary>
        public virtual DateTime FromDate
        {
            get
            {
                return _view.FromDate;
            }
            set
            {
                _view.FromDate = value;
            }
        }
        public virtual DateTime ToDate
        {
            get
            {
                return _view.ToDate;
            }
            set
            {
                _view.ToDate = value;
            }
        }
        public virtual bool IgnoreCertificateErrors
        {
            get
            {
                return _view.IgnoreCertificateErrors;
            }
            set
            {
                _view.IgnoreCertificateErrors = value;
            }
        }

        /// <summary>
        /// Read by ContractToViewAdapter to hand back the original view.
        /// </summary>
        internal AddInView.WebConfiguration GetSourceView()
        {
            return _view;
        }
        #endregion
    }
}
