/*
 * Exposes an add-in's export contract to the host as the host-view type ExportHVA, so host code
 * works with view types while each call is forwarded across to the contract. Getters turn contract
 * values into view objects through the matching host adapter, and setters turn view objects back
 * into contracts before storing them. Lists are wrapped with CollectionAdapters, using one
 * converter for each direction. The post, check and retrieve operations return void and pass their
 * arguments through unchanged, so any outcome has to be read from the contract-backed response
 * properties.
 */
using System.Collections.Generic;
using System.AddIn.Pipeline;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Marks the class so add-in pipeline discovery picks it up as the host-side adapter from
    /// contract to view.
    /// </summary>
    [HostAdapter]
    public class ContractToViewHostAdapter : ExportHVA
    {
        /// <summary>
        /// Every member reads or writes this contract, and nothing is cached in this class, so each
        /// read reflects the add-in side's current state.
        /// </summary>
        private IExportContract _contract;
        /// <summary>
        /// Holds a lifetime token on the contract for as long as this adapter is alive. It is never
        /// read, but without it the contract's lifetime could end while the adapter still calls
        /// into it.
        /// </summary>
        private ContractHandle _handle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractToViewHostAdapter" /> class.
        /// </summary>
        /// <param name="contract">The contract.</param>
        public ContractToViewHostAdapter(IExportContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ContractToViewHostAdapter" /> class.
        /// </summary>
        ~ContractToViewHostAdapter()
        {
        }

        protected override bool IsCancellationRequested
        {
            // The flag is not stored here; both reads and writes go to the contract, so host and
            // add-in see the same value.
            get { return _contract.IsCancellationRequested; }
            set { _contract.IsCancellationRequested = value; }
        }

        public override Header Header
        {
            // The header is converted again on every read, and a value set on the view is
            // converted into a contract before it is stored.
            get { return HeaderHostAdapter.ContractToViewAdapter(_contract.Header); }
            set { _contract.Header = HeaderHostAdapter.ViewToContractAdapter(value); }
        }
        public override IList<Detail> DetailList
        {
            get
            {
                // ToIList wraps the contract's list. Items are converted with the first delegate
                // when they are read and with the second when the host writes them back.
                return CollectionAdapters.ToIList(_contract.DetailList, DetailHostAdapter.ContractToViewAdapter,
                                                  DetailHostAdapter.ViewToContractAdapter);
            }
            set
            {
                // This is the reverse wrap: the host's list is presented as an IListContract, so
                // the two converters appear in the opposite order.
                _contract.DetailList = CollectionAdapters.ToIListContract(value, DetailHostAdapter.ViewToContractAdapter,
                                                                     DetailHostAdapter.ContractToViewAdapter);
            }
        }

        public override IEventAggregator EventAggregator
        {
            get { return EventAggregatorHostSideAdapter.ContractToViewAdapter(_contract.EventAggregator); }
            set { _contract.EventAggregator = EventAggregatorHostSideAdapter.ViewToContractAdapter(value); }
        }

        protected override IList<PostOrCheckResponse> PostDataResponses
        {
            get
            {
                // Uses the same two-way list wrapping as DetailList, here with the post-response
                // converters.
                return CollectionAdapters.ToIList(_contract.PostDataResponses, PostResponseHostAdapter.ContractToViewAdapter,
                                                  PostResponseHostAdapter.ViewToContractAdapter);
            }
            set
            {
                _contract.PostDataResponses = CollectionAdapters.ToIListContract(value, PostResponseHostAdapter.ViewToContractAdapter,
                                                                                 PostResponseHostAdapter.ContractToViewAdapter);
            }
        }

        protected override PostOrCheckResponse CheckStatusResponse
        {
            // The status-check response is also converted on each access instead of being held by
            // this adapter.
            get { return  PostResponseHostAdapter.ContractToViewAdapter(_contract.CheckStatusResponse); }
            set { _contract.CheckStatusResponse = PostResponseHostAdapter.ViewToContractAdapter(value); }
        }

        protected override RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse
        {
            get { return RetrieveUpdateContributionsResponseHostAdapter.ContractToViewAdapter(_contract.RetrieveUpdateContributionsResponse); }
            set { _contract.RetrieveUpdateContributionsResponse = RetrieveUpdateContributionsResponseHostAdapter.ViewToContractAdapter(value); }
        }
        protected override RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse
        {
            get { return RetrieveMemberEnrolmentResponseHostAdapter.ContractToViewAdapter(_contract.RetrieveMemberEnrolmentResponse); }
            set { _contract.RetrieveMemberEnrolmentResponse = RetrieveMemberEnrolmentResponseHostAdapter.ViewToContractAdapter(value); }
        }
        public override Configuration Configuration
        {
            get { return ConfigurationHostAdapter.ContractToViewAdapter(_contract.Configuration); }
            set { _contract.Configuration = ConfigurationHostAdapter.ViewToContractAdapter(value); }
        }
        public override void AddDetail(Detail detail)
        {
            // Only the single detail is converted; adding it to the list is left to the contract.
            _contract.AddDetail(DetailHostAdapter.ViewToContractAdapter(detail));
        }
        protected override void PostUpdateContributionsData(string username, string password)
        {
            // Credentials are passed through unchanged; this adapter neither checks nor stores
            // them.
            _contract.PostUpdateContributionsData(username, password);
        }
        protected override void CheckProcessingStatus(string url, string username, string password)
        {
            // Passes the target url along with the credentials, in the same order.
            _contract.CheckProcessingStatus(url,username,password);
        }

        protected override void GetUpdateContributionsResponse(string username, string password)
        {
            _contract.GetUpdateContributionsResponse(username , password);
        }

        protected override void PostMemberEnrolmentData(string username, string password)
        {
            _contract.PostMemberEnrolmentData(username,password);
        }

        protected override void PostLeavingWorkersData(string username, string password)
        {
            _contract.PostLeavingWorkersData(username,password);
        }

        protected override void GetMemberEnrolmentResponse(string username,string password)
        {
            _contract.GetMemberEnrolmentResponse(username,password);
        }

        /// <summary>
        /// Returns the wrapped contract itself, not a copy, to other code in this assembly.
        /// </summary>
        internal IExportContract GetSourceContract()
        {
            return _contract;
        }

        protected override void SetInitialSettings()
        {
            // Delegates straight to the contract; any state it sets up lives on the add-in side.
            _contract.SetInitialSettings();
        }

    }
}
