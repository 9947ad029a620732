/*
 * Converts the configuration tree between host view types and their contract interfaces:
 * Configuration, plus its nested WebConfiguration and FileLocationConfiguration sections. Each
 * section has one static helper class and two adapters, one for each direction. The helpers unwrap
 * a local adapter of the opposite direction or build a new one. The Configuration adapters call
 * the section helpers each time Web or FileNameAndLocations is read or assigned, so the nested
 * sections are wrapped lazily on access rather than when the configuration is created. Enum
 * settings are converted by numeric cast between the LorvaTro and ExportContract enum types.
 */
using System;
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using System.AddIn.Pipeline;
using ExportContract;

namespace HostSideAdapter
{
    public class ConfigurationHostAdapter
    {
        /// <summary>
        /// The object is unwrapped only when it is local and its exact type is the view-to-contract
        /// adapter; the domain test runs before GetType and the cast. So a Configuration view sent
        /// out and received back comes back as the same instance.
        /// </summary>
        internal static Configuration ContractToViewAdapter(IConfigurationContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(ConfigurationViewToContractHostSideAdapter)))
            {
                return ((ConfigurationViewToContractHostSideAdapter)contract).GetSourceView();
            }
            // Any other contract, including one from another AppDomain, is wrapped anew on every
            // call.
            return new ConfigurationContractToViewHostSideAdapter(contract);
        }

        internal static IConfigurationContract ViewToContractAdapter(Configuration view)
        {
            // Mirror of the check above for the view-to-contract direction.
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(ConfigurationContractToViewHostSideAdapter)))
            {
                return ((ConfigurationContractToViewHostSideAdapter)view).GetSourceContract();
            }
            return new ConfigurationViewToContractHostSideAdapter(view);
        }
    }

    /// <summary>
    /// Presents an IConfigurationContract as a Configuration view, converting enum values and
    /// nested sections on each access.
    /// </summary>
    public class ConfigurationContractToViewHostSideAdapter : Configuration
    {
        private IConfigurationContract _contract;
        /// <summary>
        /// Never read; the ContractHandle holds a lifetime token on the contract for as long as
        /// this adapter is reachable.
        /// </summary>
        private ContractHandle _handle;
        public ConfigurationContractToViewHostSideAdapter(IConfigurationContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~ConfigurationContractToViewHostSideAdapter() { }




        /// <summary>
        /// The cast keeps the underlying number, not the member name. For example, contract value 2
        /// becomes LorvaTro.ModeType value 2 whatever it is called there, so both enums must give
        /// matching members the same numbers. A number that has no member in the target enum still
        /// passes through unchanged.
        /// </summary>
        public override LorvaTro.ModeType Mode
        {
            get
            {
                return (LorvaTro.ModeType)_contract.Mode;
            }
            set
            {
                _contract.Mode = (ExportContract.ModeType)value;
            }
        }
        public override LorvaTro.LogType LogLevel
        {
            get
            {
                return (LorvaTro.LogType)_contract.LogLevel;
            }
            set
            {
                _contract.LogLevel = (ExportContract.LogType)value;
            }
        }
        public override LorvaTro.LogMethodType LogMethod
        {
            get
            {
                return (LorvaTro.LogMethodType)_contract.LogMethod;
            }
            set
            {
                _contract.LogMethod = (ExportContract.LogMethodType)value;
            }
        }
        /// <summary>
        /// AuditMethod uses the same LogMethodType pair of enums as LogMethod, so the same numeric
        /// mapping applies to both.
        /// </summary>
        public override LorvaTro.LogMethodType AuditMethod
        {
            get
            {
                return (LorvaTro.LogMethodType)_contract.AuditMethod;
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
        /// Each get wraps the current contract section. Unless that section is a local adapter that
        /// can be unwrapped, every read returns a new WebConfiguration object, so comparing two
        /// reads by reference shows them as different.
        /// </summary>
        public override WebConfiguration Web
        {
            get
            {
                return WebConfigurationHostAdapter.ContractToViewAdapter(_contract.Web);
            }
            set
            {
                // The setter converts the assigned view back to a contract. If it is a wrapper
                // from an earlier get, the original contract is stored rather than a wrapper
                // around a wrapper.
                _contract.Web = WebConfigurationHostAdapter.ViewToContractAdapter(value);
            }
        }
        public override FileLocationConfiguration FileNameAndLocations
        {
            get
            {
                // Works the same way as Web: wrapping happens on each read, and assignment unwraps
                // a wrapper from an earlier get.
                return FileNameAndLocationConfigurationHostAdapter.ContractToViewAdapter(_contract.FileNameAndLocations);
            }
            set
            {
                _contract.FileNameAndLocations = FileNameAndLocationConfigurationHostAdapter.ViewToContractAdapter(value);
            }
        }

        internal IConfigurationContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Exposes a host Configuration as an IConfigurationContract. Enum conversion and
    /// nested-section wrapping run here in the reverse direction.
    /// </summary>
    public class ConfigurationViewToContractHostSideAdapter : ContractBase, IConfigurationContract
    {
        private Configuration _view;
        public ConfigurationViewToContractHostSideAdapter(Configuration view)
        {
            this._view = view;
        }

        public virtual ExportContract.ModeType Mode
        {
            get
            {
                // A numeric cast from the view enum to the contract enum, the reverse of the
                // contract-to-view adapter. A value keeps its number when it is sent out and
                // brought back.
                return (ExportContract.ModeType)_view.Mode;
            }
            set
            {
                _view.Mode = (LorvaTro.ModeType)value;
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
                _view.LogLevel = (LorvaTro.LogType)value;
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
                _view.LogMethod = (LorvaTro.LogMethodType)value;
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
                _view.AuditMethod = (LorvaTro.LogMethodType)value;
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
        public virtual IWebConfigurationContract Web
        {
            get
            {
                // Wraps the view's current Web section as a contract on every read; a section that
                // is itself a contract-to-view adapter yields its original contract instead.
                return WebConfigurationHostAdapter.ViewToContractAdapter(_view.Web);
            }
            set
            {
                _view.Web = WebConfigurationHostAdapter.ContractToViewAdapter(value);
            }
        }
        public virtual IFileNameAndLocationConfigurationContract FileNameAndLocations
        {
            get
            {
                return FileNameAndLocationConfigurationHostAdapter.ViewToContractAdapter(_view.FileNameAndLocations);
            }
            set
            {
                // An incoming contract that is a local wrapper around a view is unwrapped, so the
                // view stores its own original section object.
                _view.FileNameAndLocations = FileNameAndLocationConfigurationHostAdapter.ContractToViewAdapter(value);
            }
        }

        internal Configuration GetSourceView()
        {
            return _view;
        }
    }


    /// <summary>
    /// Helper for the file-location section; the contract interface and view class have different
    /// names, so each method maps between those two types.
    /// </summary>
    public class FileNameAndLocationConfigurationHostAdapter
    {
        internal static FileLocationConfiguration ContractToViewAdapter(IFileNameAndLocationConfigurationContract contract)
        {
            // Only a local object of this exact adapter type is unwrapped, and the domain test
            // comes before GetType and the cast.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(FileNameAndLocationConfigurationViewToContractHostSideAdapter)))
            {
                return ((FileNameAndLocationConfigurationViewToContractHostSideAdapter)contract).GetSourceView();
            }
            return new FileNameAndLocationConfigurationContractToViewHostSideAdapter(contract);
        }

        internal static IFileNameAndLocationConfigurationContract ViewToContractAdapter(FileLocationConfiguration view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(FileNameAndLocationConfigurationContractToViewHostSideAdapter)))
            {
                return ((FileNameAndLocationConfigurationContractToViewHostSideAdapter)view).GetSourceContract();
            }
            // Views of any other type, or views in another AppDomain, get a new wrapper on each
            // call.
            return new FileNameAndLocationConfigurationViewToContractHostSideAdapter(view);
        }
    }

    /// <summary>
    /// Presents the file-location contract as a FileLocationConfiguration; each of its four string
    /// properties reads or writes the contract on every access.
    /// </summary>
    public class FileNameAndLocationConfigurationContractToViewHostSideAdapter : FileLocationConfiguration
    {
        private IFileNameAndLocationConfigurationContract _contract;
        /// <summary>
        /// Held only for the lifetime token the ContractHandle acquired on the contract.
        /// </summary>
        private ContractHandle _handle;
        public FileNameAndLocationConfigurationContractToViewHostSideAdapter(IFileNameAndLocationConfigurationContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~FileNameAndLocationConfigurationContractToViewHostSideAdapter() { }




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
        /// <summary>
        /// Passed through as an opaque string; this adapter does not parse or check it.
        /// </summary>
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

        internal IFileNameAndLocationConfigurationContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Wraps a host FileLocationConfiguration as a contract; ContractBase supplies the IContract
    /// lifetime members.
    /// </summary>
    public class FileNameAndLocationConfigurationViewToContractHostSideAdapter : ContractBase, IFileNameAndLocationConfigurationContract
    {
        private FileLocationConfiguration _view;
        public FileNameAndLocationConfigurationViewToContractHostSideAdapter(FileLocationConfiguration view)
        {
            this._view = view;
        }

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
        /// Called by FileNameAndLocationConfigurationHostAdapter to undo this wrapping when the
        /// adapter comes back.
        /// </summary>
        internal FileLocationConfiguration GetSourceView()
        {
            return _view;
        }
    }


    public class WebConfigurationHostAdapter
    {
        internal static WebConfiguration ContractToViewAdapter(IWebConfigurationContract contract)
        {
            // The same local, exact-type unwrap test as the other helpers, with the domain check
            // placed before GetType and the cast.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(WebConfigurationViewToContractHostSideAdapter)))
            {
                return ((WebConfigurationViewToContractHostSideAdapter)contract).GetSourceView();
            }
            return new WebConfigurationContractToViewHostSideAdapter(contract);
        }

        internal static IWebConfigurationContract ViewToContractAdapter(WebConfiguration view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view) && view.GetType().Equals(typeof(WebConfigurationContractToViewHostSideAdapter)))
            {
                return ((WebConfigurationContractToViewHostSideAdapter)view).GetSourceContract();
            }
            // Any other view gets a new wrapper on each call, so reference equality between
            // results is not preserved.
            return new WebConfigurationViewToContractHostSideAdapter(view);
        }
    }

    /// <summary>
    /// Presents an IWebConfigurationContract as a WebConfiguration view. Every one of its twelve
    /// properties is a direct read or write on the contract with no conversion.
    /// </summary>
    public class WebConfigurationContractToViewHostSideAdapter : WebConfiguration
    {
        private IWebConfigurationContract _contract;
        /// <summary>
        /// Held only for the lifetime token the ContractHandle acquired on the contract.
        /// </summary>
        private ContractHandle _handle;
        public WebConfigurationContractToViewHostSideAdapter(IWebConfigurationContract contract)
        {
            this._contract = contract;
            this._handle = new ContractHandle(contract);
        }
        ~WebConfigurationContractToViewHostSideAdapter() { }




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
        /// DateTime is a value type, so each read returns the contract's value at that moment;
        /// changing the returned value does not affect the contract.
        /// </summary>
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

        internal IWebConfigurationContract GetSourceContract()
        {
            return _contract;
        }
    }

    /// <summary>
    /// Wraps a host WebConfiguration as a contract; every property forwards to the view unchanged.
    /// </summary>
    public class WebConfigurationViewToContractHostSideAdapter : ContractBase, IWebConfigurationContract
    {
        private WebConfiguration _view;
        public WebConfigurationViewToContractHostSideAdapter(WebConfiguration view)
        {
            this._view = view;
        }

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
        /// Passed through as is, with no check that FromDate comes before ToDate.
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
        /// Called by WebConfigurationHostAdapter.ContractToViewAdapter to undo the wrapping.
        /// </summary>
        internal WebConfiguration GetSourceView()
        {
            return _view;
        }
    }

}
