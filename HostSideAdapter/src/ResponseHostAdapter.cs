/*
 * Converts web-service response objects between the add-in contract and the host view, for a
 * general response, a post-or-check response with completion time and location, and two retrieve
 * responses. Each static adapter class pairs ContractToViewAdapter and ViewToContractAdapter,
 * which unwrap an adapter that already wraps the wanted object and otherwise build a new one. The
 * contract-to-view classes forward properties to their contract and keep it alive through a
 * ContractHandle; the view-to-contract classes forward to their view and take lifetime handling
 * from ContractBase. Message lists are adapted element by element through MessageHostAdapter, and
 * MessageList builds a read-only snapshot from them.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using LorvaTro.HostViewAdapter;
using ExportContract;

namespace HostSideAdapter
{
    /// <summary>
    /// Converts the general response between contract and view; a round trip through both methods
    /// returns the object that started it.
    /// </summary>
    public class ResponseHostAdapter
    {
        internal static LorvaTro.HostViewAdapter.Response ContractToViewAdapter(ExportContract.IResponseContract contract)
        {
            // Proxies from another application domain skip the unwrap test and are always wrapped.
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                // Exact type comparison: only a local ResponseViewToContractHostAdapter is
                // unwrapped to its view; a subclass would be wrapped again.
                if (contract.GetType().Equals(typeof(HostSideAdapter.ResponseViewToContractHostAdapter)))
                    return ((HostSideAdapter.ResponseViewToContractHostAdapter)contract).GetSourceView();
            }
            return new HostSideAdapter.ResponseContractToViewHostAdapter(contract);
        }

        internal static ExportContract.IResponseContract ViewToContractAdapter(LorvaTro.HostViewAdapter.Response view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                // Mirror of the contract-side test: a view that is itself a contract-to-view
                // adapter returns its contract.
                if (view.GetType().Equals(typeof(HostSideAdapter.ResponseContractToViewHostAdapter)))
                    return ((HostSideAdapter.ResponseContractToViewHostAdapter)view).GetSourceContract();
            }
            return new HostSideAdapter.ResponseViewToContractHostAdapter(view);
        }
    }


    /// <summary>
    /// Same unwrap-or-wrap conversion for post-or-check responses, using the PostResponse adapter
    /// classes.
    /// </summary>
    public class PostResponseHostAdapter
    {

        internal static LorvaTro.HostViewAdapter.PostOrCheckResponse ContractToViewAdapter(ExportContract.IPostOrCheckResponseContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                // Example: a host view P sent out becomes PostResponseViewToContractHostAdapter A;
                // when A comes back in this domain, P is returned rather than a new wrapper around
                // A.
                if (contract.GetType().Equals(typeof(HostSideAdapter.PostResponseViewToContractHostAdapter)))
                    return ((HostSideAdapter.PostResponseViewToContractHostAdapter)contract).GetSourceView();
            }
            return new HostSideAdapter.PostResponseContractToViewHostAdapter(contract);
        }

        internal static ExportContract.IPostOrCheckResponseContract ViewToContractAdapter(LorvaTro.HostViewAdapter.PostOrCheckResponse view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                if (view.GetType().Equals(typeof(HostSideAdapter.PostResponseContractToViewHostAdapter)))
                    return ((HostSideAdapter.PostResponseContractToViewHostAdapter)view).GetSourceContract();
            }
            return new HostSideAdapter.PostResponseViewToContractHostAdapter(view);
        } 
    } 



    /// <summary>
    /// Same unwrap-or-wrap conversion for update-contributions retrieve responses.
    /// </summary>
    public class RetrieveUpdateContributionsResponseHostAdapter
    {

        internal static LorvaTro.HostViewAdapter.RetrieveUpdateContributionsResponse ContractToViewAdapter(ExportContract.IRetrieveUpdateContributionsResponseContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                if (contract.GetType().Equals(typeof(RetrieveUpdateContributionsResponseViewToContractHostAdapter)))
                    return ((RetrieveUpdateContributionsResponseViewToContractHostAdapter)contract).GetSourceView();
            }
            return new RetrieveUpdateContributionsResponseContractToViewHostAdapter(contract);
        }

        internal static ExportContract.IRetrieveUpdateContributionsResponseContract ViewToContractAdapter(LorvaTro.HostViewAdapter.RetrieveUpdateContributionsResponse view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                if (view.GetType().Equals(typeof(RetrieveUpdateContributionsResponseContractToViewHostAdapter)))
                    return ((RetrieveUpdateContributionsResponseContractToViewHostAdapter)view).GetSourceContract();
            }
            return new RetrieveUpdateContributionsResponseViewToContractHostAdapter(view);
        } 
    } 


    /// <summary>
    /// Same conversion for member-enrolment retrieve responses, following the pattern of the
    /// classes above.
    /// </summary>
    public class RetrieveMemberEnrolmentResponseHostAdapter
    {
        internal static LorvaTro.HostViewAdapter.RetrieveMemberEnrolmentResponse ContractToViewAdapter(ExportContract.IRetrieveMemberEnrolmentResponseContract contract)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(contract))
            {
                if (contract.GetType().Equals(typeof(RetrieveMemberEnrolmentResponseViewToContractHostAdapter)))
                    return ((RetrieveMemberEnrolmentResponseViewToContractHostAdapter)contract).GetSourceView();
            }
            return new RetrieveMemberEnrolmentResponseContractToViewHostAdapter(contract);
        }

        internal static ExportContract.IRetrieveMemberEnrolmentResponseContract ViewToContractAdapter(LorvaTro.HostViewAdapter.RetrieveMemberEnrolmentResponse view)
        {
            if (!RemotingServices.IsObjectOutOfAppDomain(view))
            {
                if (view.GetType().Equals(typeof(RetrieveMemberEnrolmentResponseContractToViewHostAdapter)))
                    return ((RetrieveMemberEnrolmentResponseContractToViewHostAdapter)view).GetSourceContract();
            }
            return new RetrieveMemberEnrolmentResponseViewToContractHostAdapter(view);
        }
    } 


    /// LorvaTro.HostViewAdapter side Response object version.  The object that will be given to any UI layer object referencing the LorvaTro.HostViewAdapter.Response 
    [HostAdapter]
    public class ResponseContractToViewHostAdapter : LorvaTro.HostViewAdapter.Response
    {
        /// <summary>
        /// The wrapped contract; every override reads or writes it directly, so values are never
        /// cached in this adapter.
        /// </summary>
        private ExportContract.IResponseContract _contract;
        /// <summary>
        /// Keeps a lifetime token on the contract for as long as this adapter is alive, so the
        /// contract is not released while the view is in use.
        /// </summary>
        private ContractHandle _handle;

        /// <summary>
        /// The add-in pipeline builds host adapters through a constructor that takes the contract,
        /// as this one does.
        /// </summary>
        public ResponseContractToViewHostAdapter(ExportContract.IResponseContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~ResponseContractToViewHostAdapter()
        {
        }

        #region Overrides of Response

        /// <summary>
        /// Plain pass-through; the int is not checked or mapped.
        /// </summary>
        public override int StatusCode
        {
            get { return _contract.StatusCode; }
            set { _contract.StatusCode = value; }
        }

        public override string AcknowledgementID
        {
            get { return _contract.AcknowledgementID; }
            set { _contract.AcknowledgementID = value; }
        }

        public override LorvaTro.eWebRequestStatus Status
        {
            // LorvaTro.eWebRequestStatus and ExportContract.eResponseStatus share their values, so
            // a cast converts each to the other.
            get { return (LorvaTro.eWebRequestStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
        }

        /// <summary>
        /// Each get wraps the contract's current list again; the two delegates convert message
        /// elements in each direction, so items read come out as views and items added go in as
        /// contracts.
        /// </summary>
        public override System.Collections.Generic.IList<LorvaTro.HostViewAdapter.Message> Messages
        {
            get
            {
                return CollectionAdapters.ToIList<ExportContract.IMessageContract, LorvaTro.HostViewAdapter.Message>(_contract.Messages, MessageHostAdapter.ContractToViewAdapter, MessageHostAdapter.ViewToContractAdapter);
            }
            set
            {
                // Setting converts the supplied view list into a list contract with the opposite
                // pair of delegates and stores it on the contract.
                _contract.Messages = CollectionAdapters.ToIListContract<LorvaTro.HostViewAdapter.Message, ExportContract.IMessageContract>(value, MessageHostAdapter.ViewToContractAdapter, MessageHostAdapter.ContractToViewAdapter);
            }
        }


        /// <summary>
        /// A read-only ArrayList copy of the messages at the moment of the call; later changes to
        /// the contract's list are not reflected in it, and it cannot be added to or altered.
        /// </summary>
        public override System.Collections.ArrayList MessageList
        {

            get
            {
                // Messages is evaluated twice here, once for the test and once for the copy, and
                // each evaluation adapts the contract list anew. Example: with three messages the
                // result is a read-only list of three Message views; with a null list it is an
                // empty read-only list rather than null.
                if (Messages != null)
                    return System.Collections.ArrayList.ReadOnly(new System.Collections.ArrayList(Messages.ToArray<LorvaTro.HostViewAdapter.Message>()));
                else
                    return System.Collections.ArrayList.ReadOnly(new System.Collections.ArrayList());
            }

        }


        #endregion

        /// <summary>
        /// Used by ResponseHostAdapter.ViewToContractAdapter to return this contract instead of
        /// wrapping the adapter.
        /// </summary>
        internal ExportContract.IResponseContract GetSourceContract()
        {
            return _contract;
        }


    } 
    /// <summary>
    /// Presents a host-side Response as the response contract so it can be handed across the add-in
    /// boundary.
    /// </summary>
    public class ResponseViewToContractHostAdapter : ContractBase, ExportContract.IResponseContract
    {
        private LorvaTro.HostViewAdapter.Response _view;

        public ResponseViewToContractHostAdapter(LorvaTro.HostViewAdapter.Response view)
        {
            _view = view;
        }

        #region IResponseContract Members

        public virtual int StatusCode
        {
            get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
        }

        public virtual string AcknowledgementID
        {
            get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
        }

        public  virtual ExportContract.eResponseStatus Status
        {
            // Casts both ways between eResponseStatus and eWebRequestStatus by numeric value; no
            // range check is made.
            get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (LorvaTro.eWebRequestStatus)value; }
        }

        public virtual System.AddIn.Contract.IListContract<ExportContract.IMessageContract> Messages
        {
            get {
                // The view's message list is wrapped as a list contract on each get, converting
                // views to contracts as elements are read.
                return CollectionAdapters.ToIListContract<LorvaTro.HostViewAdapter.Message, ExportContract.IMessageContract>(_view.Messages, MessageHostAdapter.ViewToContractAdapter, MessageHostAdapter.ContractToViewAdapter); 
            }
            set
            {
                // An incoming list contract becomes a view list, and the view stores that adapted
                // list.
                _view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, LorvaTro.HostViewAdapter.Message>(value, MessageHostAdapter.ContractToViewAdapter, MessageHostAdapter.ViewToContractAdapter); 
            }
        }

        #endregion
        /// <summary>
        /// Lets ResponseHostAdapter.ContractToViewAdapter return the original view.
        /// </summary>
        internal LorvaTro.HostViewAdapter.Response GetSourceView()
        {
            return _view;
        }

    }

    /// LorvaTro.HostViewAdapter side PostOrCheckResponse object version.  The object that will be given to any UI layer object referencing the LorvaTro.HostViewAdapter.PostOrCheckResponse 
    [HostAdapter]
    public class PostResponseContractToViewHostAdapter : LorvaTro.HostViewAdapter.PostOrCheckResponse
    {
        /// <summary>
        /// Wrapped contract for a post-or-check response; all overrides go straight to it.
        /// </summary>
        private ExportContract.IPostOrCheckResponseContract _contract;
        /// <summary>
        /// Keeps the contract's lifetime token held while this adapter exists.
        /// </summary>
        private ContractHandle _handle;

        public PostResponseContractToViewHostAdapter(ExportContract.IPostOrCheckResponseContract contract)
        {
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        ~PostResponseContractToViewHostAdapter()
        {
        }

        #region Overrides of PostOrCheckResponse

        public override int StatusCode
        {
            get { return _contract.StatusCode; }
            set { _contract.StatusCode = value; }
        }

        public override string AcknowledgementID
        {
            get { return _contract.AcknowledgementID; }
            set { _contract.AcknowledgementID = value; }
        }

        /// <summary>
        /// The completion time and location pass through unconverted.
        /// </summary>
        public override System.DateTime ExpectedCompletionTime
        {
            get { return _contract.ExpectedCompletionTime; }
            set { _contract.ExpectedCompletionTime = value; }
        }

        public override string Location
        {
            get { return _contract.Location; }
            set { _contract.Location = value; }
        }

        public override LorvaTro.eWebRequestStatus Status
        {
            get { return (LorvaTro.eWebRequestStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
        }

        /// <summary>
        /// Same list adaptation as the general response: a new wrapper over the contract's list on
        /// each get, with messages converted through MessageHostAdapter.
        /// </summary>
        public override System.Collections.Generic.IList<LorvaTro.HostViewAdapter.Message> Messages
        {
            get
            {
                return CollectionAdapters.ToIList<ExportContract.IMessageContract, LorvaTro.HostViewAdapter.Message>(_contract.Messages, MessageHostAdapter.ContractToViewAdapter, MessageHostAdapter.ViewToContractAdapter);
            }
            set
            {
                _contract.Messages = CollectionAdapters.ToIListContract<LorvaTro.HostViewAdapter.Message, ExportContract.IMessageContract>(value, MessageHostAdapter.ViewToContractAdapter, MessageHostAdapter.ContractToViewAdapter);
            }
        }


        public override System.Collections.ArrayList MessageList
        {

            get
            {
                // Builds a fresh read-only snapshot on every call; an absent message list gives an
                // empty one rather than null.
                if (Messages != null)
                    return System.Collections.ArrayList.ReadOnly(new System.Collections.ArrayList(Messages.ToArray<LorvaTro.HostViewAdapter.Message>()));
                else
                    return System.Collections.ArrayList.ReadOnly(new System.Collections.ArrayList());
            }

        }


        #endregion
        internal ExportContract.IPostOrCheckResponseContract GetSourceContract()
        {
            return _contract;
        }
    } 
    /// <summary>
    /// Presents a host-side PostOrCheckResponse as the contract, forwarding every member to the
    /// view.
    /// </summary>
    public class PostResponseViewToContractHostAdapter : ContractBase, ExportContract.IPostOrCheckResponseContract
    {
        private LorvaTro.HostViewAdapter.PostOrCheckResponse _view;

        public PostResponseViewToContractHostAdapter(LorvaTro.HostViewAdapter.PostOrCheckResponse view)
        {
            _view = view;
        }

        #region IPostOrCheckResponseContract Members

        public virtual int StatusCode
        {
            get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
        }

        public virtual string AcknowledgementID
        {
            get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
        }

        public virtual System.DateTime ExpectedCompletionTime
        {
            get { return _view.ExpectedCompletionTime; }
            set { _view.ExpectedCompletionTime = value; }
        }

        public virtual string Location
        {
            get { return _view.Location; }
            set { _view.Location = value; }
        }

        public virtual ExportContract.eResponseStatus Status
        {
            // Same numeric cast between the two status enums as in the general response adapter.
            get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (LorvaTro.eWebRequestStatus)value; }
        }

        public virtual System.AddIn.Contract.IListContract<ExportContract.IMessageContract> Messages
        {
            get
            {
                // Converts the view's messages to a list contract each time it is read.
                return CollectionAdapters.ToIListContract<LorvaTro.HostViewAdapter.Message, ExportContract.IMessageContract>(_view.Messages, MessageHostAdapter.ViewToContractAdapter, MessageHostAdapter.ContractToViewAdapter); 
            }
            set
            {
                _view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, LorvaTro.HostViewAdapter.Message>(value, MessageHostAdapter.ContractToViewAdapter, MessageHostAdapter.ViewToContractAdapter); 
            }
        }

        #endregion
        /// <summary>
        /// Lets PostResponseHostAdapter.ContractToViewAdapter recover this view on a round trip.
        /// </summary>
        internal LorvaTro.HostViewAdapter.PostOrCheckResponse GetSourceView()
        {
            return _view;
        }

    }
}
