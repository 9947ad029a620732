/*
 * Exposes the add-in's ExportAddInView to the host as an IExportContract, marked with AddInAdapter
 * as the pipeline's add-in-side entry point. Property getters wrap view values as contracts, and
 * setters turn incoming contracts back into views through the per-type adapter classes; nothing is
 * cached in this class. The two list properties are exposed as live list wrappers instead of
 * copies, and the command methods pass their arguments straight to the view. As a result, the view
 * holds all state and this class keeps only the reference to it.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
    [AddInAdapter]
    public class ExportViewToContractAddInAdapter : ContractBase, IExportContract
    {
        private ExportAddInView _view;

        public ExportViewToContractAddInAdapter(ExportAddInView view)
        {
            _view = view;
        }

        /// <summary>
        /// A Boolean crosses the boundary as it is, so no adapter is needed and the view's flag is
        /// read and written directly.
        /// </summary>
        public virtual Boolean IsCancellationRequested
        {
            get { return _view.IsCancellationRequested; }
            set { _view.IsCancellationRequested = value; }
        }

        public virtual IHeaderContract Header
        {
            get { return HeaderAddInAdapter.ViewToContractAdapter(_view.Header); }
            set { _view.Header = HeaderAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IListContract<IDetailContract> DetailList
        {
            get
            {
                // The returned IListContract wraps _view.DetailList itself: each element read is
                // converted with ViewToContractAdapter, and each element the host adds is
                // converted with ContractToViewAdapter. Host changes therefore land in the
                // add-in's own list.
                return CollectionAdapters.ToIListContract<Detail, IDetailContract>(
                    _view.DetailList,
                    DetailAddInAdapter.ViewToContractAdapter,
                    DetailAddInAdapter.ContractToViewAdapter
                    );
            }
            set
            {
                // This is the reverse direction: the view receives an IList<Detail> backed by the
                // host's contract list, with elements adapted as they are accessed rather than
                // copied up front.
                _view.DetailList = CollectionAdapters.ToIList<IDetailContract, Detail>(
                    value,
                    DetailAddInAdapter.ContractToViewAdapter,
                    DetailAddInAdapter.ViewToContractAdapter
                    );
            }
        }

        public virtual IEventAggregatorContract EventAggregator
        {
            get { return EventAggregatorAddInAdapter.ViewToContractAdapter(_view.EventAggregator); }
            set { _view.EventAggregator = EventAggregatorAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IListContract<IPostOrCheckResponseContract> PostDataResponses
        {
            get
            {
                // This uses the same live wrapping as DetailList, with the post-response adapter
                // converting each element.
                return CollectionAdapters.ToIListContract<PostOrCheckResponse, IPostOrCheckResponseContract>(
                    _view.PostDataResponses,
                    PostResponseAddInAdapter.ViewToContractAdapter,
                    PostResponseAddInAdapter.ContractToViewAdapter
                    );
            }
            set
            {
                _view.PostDataResponses = CollectionAdapters.ToIList<IPostOrCheckResponseContract, PostOrCheckResponse>(
                    value,
                    PostResponseAddInAdapter.ContractToViewAdapter,
                    PostResponseAddInAdapter.ViewToContractAdapter
                    );
            }
        }

        public virtual IPostOrCheckResponseContract CheckStatusResponse
        {
            // The single status response uses the same adapter that the PostDataResponses list
            // uses for its elements.
            get { return PostResponseAddInAdapter.ViewToContractAdapter(_view.CheckStatusResponse); }
            set { _view.CheckStatusResponse = PostResponseAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IRetrieveUpdateContributionsResponseContract RetrieveUpdateContributionsResponse
        {
            get { return RetrieveUpdateContributionsResponseAddInAdapter.ViewToContractAdapter(_view.RetrieveUpdateContributionsResponse); }
            set { _view.RetrieveUpdateContributionsResponse = RetrieveUpdateContributionsResponseAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IRetrieveMemberEnrolmentResponseContract RetrieveMemberEnrolmentResponse
        {
            get { return RetrieveMemberEnrolmentResponseAddInAdapter.ViewToContractAdapter(_view.RetrieveMemberEnrolmentResponse); }
            set { _view.RetrieveMemberEnrolmentResponse = RetrieveMemberEnrolmentResponseAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual IConfigurationContract Configuration
        {
            get { return ConfigurationAddInAdapter.ViewToContractAdapter(_view.Configuration); }
            set { _view.Configuration = ConfigurationAddInAdapter.ContractToViewAdapter(value); }
        }

        public virtual void AddDetail(IDetailContract detail)
        {
            // The host's contract is turned into a Detail before the view sees it; if it is a
            // local DetailViewToContractAddInAdapter, the view it already wraps is passed instead
            // of a new wrapper.
            _view.AddDetail(DetailAddInAdapter.ContractToViewAdapter(detail));
        }

        public virtual void PostUpdateContributionsData(String username, String password)
        {
            // Strings cross the boundary unchanged, so the credentials are forwarded to the view
            // exactly as given.
            _view.PostUpdateContributionsData(username, password);
        }

        public virtual void CheckProcessingStatus(String url, String username, String password)
        {
            // The url is forwarded alongside the credentials, with no checking or conversion in
            // this class.
            _view.CheckProcessingStatus(url, username, password);
        }

        public virtual void GetUpdateContributionsResponse(String username, String password)
        {
            _view.GetUpdateContributionsResponse(username, password);
        }

        public virtual void GetMemberEnrolmentResponse(String username, String password)
        {
            _view.GetMemberEnrolmentResponse(username, password);
        }

        public virtual void PostMemberEnrolmentData(String username, String password)
        {
            _view.PostMemberEnrolmentData(username, password);
        }

        public virtual void PostLeavingWorkersData(String username, String password)
        {
            _view.PostLeavingWorkersData(username, password);
        }

        public virtual void SetInitialSettings()
        {
            _view.SetInitialSettings();
        }

        /// <summary>
        /// Returns the wrapped view so that other adapter code can get the add-in object back from
        /// this contract.
        /// </summary>
        internal ExportAddInView GetSourceView()
        {
            return _view;
        }
    }
}
