/*
 * Connects the add-in side of a System.AddIn pipeline to the host's contracts. Each response and
 * message type has two adapters: a contract-to-view adapter presents a host contract as the
 * abstract view class the add-in codes against, and a view-to-contract adapter presents an add-in
 * view as a contract the host can call across the isolation boundary. Neither adapter stores data;
 * every get and set goes straight to the wrapped object, casting enums by number and converting
 * nested objects and lists through the matching static adapter class. The static
 * ContractToViewAdapter and ViewToContractAdapter methods are the entry points, and they unwrap an
 * object that is already an opposite-direction adapter instead of stacking another wrapper on it.
 */
using System;
using System.Collections.Generic;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;

using AddInView;
using ExportContract;

namespace AddInSideAdapter
{
	/// <summary>
	/// Marks this class for the pipeline's adapter discovery; in this file only the
	/// contract-to-view adapters carry the attribute.
	/// </summary>
	[AddInAdapter]
	public class RetrieveMemberEnrolmentResponseContractToViewAddInAdapter : AddInView.RetrieveMemberEnrolmentResponse
	{
		/// <summary>
		/// Every property reads and writes this contract directly and nothing is cached, so when it
		/// is a remoting proxy each access is a call across the boundary.
		/// </summary>
		private ExportContract.IRetrieveMemberEnrolmentResponseContract _contract;
		/// <summary>
		/// Never read after construction; it keeps the ContractHandle, which holds a lifetime token
		/// on the contract, reachable for as long as this adapter is.
		/// </summary>
		private ContractHandle _handle;
        /// <summary>
        /// Wraps unconditionally; RetrieveMemberEnrolmentResponseAddInAdapter.ContractToViewAdapter
        /// is the route that first checks whether the contract is really one of this file's
        /// view-to-contract adapters.
        /// </summary>
        public RetrieveMemberEnrolmentResponseContractToViewAddInAdapter(ExportContract.IRetrieveMemberEnrolmentResponseContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

        /// <summary>
        /// The finalizer body is empty; giving up the lifetime token is left to the ContractHandle
        /// in _handle.
        /// </summary>
        ~RetrieveMemberEnrolmentResponseContractToViewAddInAdapter()
        {
        }

    	/// <summary>
    	/// Scalar members pass through unchanged, so a value set on this view is on the contract at
    	/// once.
    	/// </summary>
    	public override Int32 StatusCode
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
		/// The two eResponseStatus enums are separate types cast by underlying value: a contract
		/// value of 3 becomes the view member numbered 3. Both enums must number their members
		/// alike.
		/// </summary>
		public override AddInView.eResponseStatus Status
		{
		    get { return (AddInView.eResponseStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
		}

		/// <summary>
		/// Converts on every read through HeaderAddInAdapter, and the setter converts the other way
		/// before storing, so no Header object is held by this adapter.
		/// </summary>
		public override AddInView.Header Header
		{
		    get
			{                  
				return HeaderAddInAdapter.ContractToViewAdapter(this._contract.Header);
			}
			set
			{ 
				_contract.Header = HeaderAddInAdapter.ViewToContractAdapter(value);
		    }
		}

		/// <summary>
		/// Same per-access conversion as Header, through SuccessAddInAdapter.
		/// </summary>
		public override AddInView.Success Success
		{
		    get
			{                  
				return SuccessAddInAdapter.ContractToViewAdapter(this._contract.Success);
			}
			set
			{ 
				_contract.Success = SuccessAddInAdapter.ViewToContractAdapter(value);
		    }
		}


		/// <summary>
		/// CollectionAdapters gets both converters because the IList it returns is backed by the
		/// contract's list and adapts items as they are read and as they are written.
		/// </summary>
		public override IList<AddInView.Message> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIList<IMessageContract, AddInView.Message>(this._contract.Messages, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
			set
			{
    			this._contract.Messages = CollectionAdapters.ToIListContract<AddInView.Message, IMessageContract>(value, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
		}
		
		/// <summary>
		/// Lets RetrieveMemberEnrolmentResponseAddInAdapter.ViewToContractAdapter hand back this
		/// original contract when the adapter is passed back toward the host.
		/// </summary>
		internal ExportContract.IRetrieveMemberEnrolmentResponseContract GetSourceContract()
		{
			return this._contract;
		}
	}

	/// <summary>
	/// Exposes an add-in view through the contract interface; ContractBase supplies the IContract
	/// members, such as lifetime tokens, that the pipeline needs to pass the object across the
	/// boundary.
	/// </summary>
	public class RetrieveMemberEnrolmentResponseViewToContractAddInAdapter : ContractBase, ExportContract.IRetrieveMemberEnrolmentResponseContract
	{
		/// <summary>
		/// The only state; every contract member reads or writes this view directly.
		/// </summary>
		private AddInView.RetrieveMemberEnrolmentResponse _view;
		/// <summary>
		/// No null check: a null view is stored, and any later member access throws
		/// NullReferenceException.
		/// </summary>
		public RetrieveMemberEnrolmentResponseViewToContractAddInAdapter(AddInView.RetrieveMemberEnrolmentResponse view)
		{
			this._view = view;
		}

    	public virtual Int32 StatusCode
		{
		    get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
		}

		public virtual string AcknowledgementID
		{
		    get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
		}

		/// <summary>
		/// Reverse of the contract-to-view cast: the view's Status goes to the contract enum member
		/// with the same number.
		/// </summary>
		public virtual ExportContract.eResponseStatus Status
		{
		    get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (AddInView.eResponseStatus)value; }
		}

		/// <summary>
		/// Contract members must hand out contracts, so the view's Header leaves through
		/// ViewToContractAdapter and an incoming contract is turned into a view before it is
		/// stored.
		/// </summary>
		public virtual ExportContract.IHeaderContract Header
		{
		    get
			{                  
				return HeaderAddInAdapter.ViewToContractAdapter(this._view.Header);
			}
			set
			{ 
				_view.Header = HeaderAddInAdapter.ContractToViewAdapter(value);
		    }
		}

		public virtual ExportContract.ISuccessContract Success
		{
		    get
			{                  
				return SuccessAddInAdapter.ViewToContractAdapter(this._view.Success);
			}
			set
			{ 
				_view.Success = SuccessAddInAdapter.ContractToViewAdapter(value);
		    }
		}


		/// <summary>
		/// Returns an IListContract backed by the view's own list; each item is adapted through
		/// MessageAddInAdapter as the host reads or writes it.
		/// </summary>
		public virtual IListContract<ExportContract.IMessageContract> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIListContract<AddInView.Message, ExportContract.IMessageContract>(this._view.Messages, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
			set
			{
    			// Setting replaces the view's list with an IList over the supplied contract list,
    			// so later reads go through that contract's items.
    			this._view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, AddInView.Message>(value, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
		}
		
		/// <summary>
		/// Lets RetrieveMemberEnrolmentResponseAddInAdapter.ContractToViewAdapter return the
		/// add-in's own object when this adapter comes back from the host.
		/// </summary>
		internal AddInView.RetrieveMemberEnrolmentResponse GetSourceView()
		{
			return this._view;
		}
	}

	/// <summary>
	/// Same pattern as the member-enrolment adapter, for responses that carry AmountAndCounts and a
	/// SuccessfulEmployees list in place of Header and Success.
	/// </summary>
	[AddInAdapter]
	public class RetrieveUpdateContributionsResponseContractToViewAddInAdapter : AddInView.RetrieveUpdateContributionsResponse
	{
		private ExportContract.IRetrieveUpdateContributionsResponseContract _contract;
		private ContractHandle _handle;
        public RetrieveUpdateContributionsResponseContractToViewAddInAdapter(ExportContract.IRetrieveUpdateContributionsResponseContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

        ~RetrieveUpdateContributionsResponseContractToViewAddInAdapter()
        {
        }

    	public override Int32 StatusCode
		{
		    get { return _contract.StatusCode; }
            set { _contract.StatusCode = value; }
		}

		public override string AcknowledgementID
		{
		    get { return _contract.AcknowledgementID; }
            set { _contract.AcknowledgementID = value; }
		}

		public override AddInView.eResponseStatus Status
		{
		    get { return (AddInView.eResponseStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
		}

		/// <summary>
		/// Converted through AmountAndCountsAddInAdapter on each get and set; nothing is stored on
		/// this adapter.
		/// </summary>
		public override AddInView.AmountAndCounts AmountAndCounts
		{
		    get
			{                  
				return AmountAndCountsAddInAdapter.ContractToViewAdapter(this._contract.AmountAndCounts);
			}
			set
			{ 
				_contract.AmountAndCounts = AmountAndCountsAddInAdapter.ViewToContractAdapter(value);
		    }
		}


		public override IList<AddInView.Message> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIList<IMessageContract, AddInView.Message>(this._contract.Messages, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
			set
			{
    			this._contract.Messages = CollectionAdapters.ToIListContract<AddInView.Message, IMessageContract>(value, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
		}
		
		/// <summary>
		/// Follows the Messages scheme with DetailAddInAdapter, so each Detail is adapted as the
		/// list is read or written.
		/// </summary>
		public override IList<AddInView.Detail> SuccessfulEmployees
		{
		    get
			{
        		return CollectionAdapters.ToIList<IDetailContract, AddInView.Detail>(this._contract.SuccessfulEmployees, DetailAddInAdapter.ContractToViewAdapter, DetailAddInAdapter.ViewToContractAdapter);
			}
			set
			{
    			this._contract.SuccessfulEmployees = CollectionAdapters.ToIListContract<AddInView.Detail, IDetailContract>(value, DetailAddInAdapter.ViewToContractAdapter, DetailAddInAdapter.ContractToViewAdapter);
			}
		}

		/// <summary>
		/// Read by RetrieveUpdateContributionsResponseAddInAdapter.ViewToContractAdapter to unwrap
		/// this adapter back to its contract.
		/// </summary>
		internal ExportContract.IRetrieveUpdateContributionsResponseContract GetSourceContract()
		{
			return this._contract;
		}
	}

	/// <summary>
	/// View-to-contract counterpart for update-contributions responses; both of its lists go out as
	/// IListContract over the view's IList.
	/// </summary>
	public class RetrieveUpdateContributionsResponseViewToContractAddInAdapter : ContractBase, ExportContract.IRetrieveUpdateContributionsResponseContract
	{
		private AddInView.RetrieveUpdateContributionsResponse _view;
		public RetrieveUpdateContributionsResponseViewToContractAddInAdapter(AddInView.RetrieveUpdateContributionsResponse view)
		{
			this._view = view;
		}

    	public virtual Int32 StatusCode
		{
		    get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
		}

		public virtual string AcknowledgementID
		{
		    get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
		}

		public virtual ExportContract.eResponseStatus Status
		{
		    get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (AddInView.eResponseStatus)value; }
		}

		/// <summary>
		/// The view's AmountAndCounts leaves as a contract and an incoming contract is made a view
		/// before storing.
		/// </summary>
		public virtual ExportContract.IAmountAndCountsContract AmountAndCounts
		{
		    get
			{                  
				return AmountAndCountsAddInAdapter.ViewToContractAdapter(this._view.AmountAndCounts);
			}
			set
			{ 
				_view.AmountAndCounts = AmountAndCountsAddInAdapter.ContractToViewAdapter(value);
		    }
		}


		public virtual IListContract<ExportContract.IMessageContract> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIListContract<AddInView.Message, ExportContract.IMessageContract>(this._view.Messages, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
			set
			{
    			this._view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, AddInView.Message>(value, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
		}
		
		/// <summary>
		/// Same as Messages but with DetailAddInAdapter converters for each employee entry.
		/// </summary>
		public virtual IListContract<ExportContract.IDetailContract> SuccessfulEmployees
		{
		    get
			{
        		return CollectionAdapters.ToIListContract<AddInView.Detail, ExportContract.IDetailContract>(this._view.SuccessfulEmployees, DetailAddInAdapter.ViewToContractAdapter, DetailAddInAdapter.ContractToViewAdapter);
			}
			set
			{
    			this._view.SuccessfulEmployees = CollectionAdapters.ToIList<ExportContract.IDetailContract, AddInView.Detail>(value, DetailAddInAdapter.ContractToViewAdapter, DetailAddInAdapter.ViewToContractAdapter);
			}
		}
		
		/// <summary>
		/// Lets RetrieveUpdateContributionsResponseAddInAdapter.ContractToViewAdapter return the
		/// original view.
		/// </summary>
		internal AddInView.RetrieveUpdateContributionsResponse GetSourceView()
		{
			return this._view;
		}
	}

	/// <summary>
	/// Adapts IPostOrCheckResponseContract to the PostOrCheckResponse view; the class name says
	/// Post but it serves both post and check responses.
	/// </summary>
	[AddInAdapter]
	public class PostResponseContractToViewAddInAdapter : AddInView.PostOrCheckResponse
	{
		private ExportContract.IPostOrCheckResponseContract _contract;
		private ContractHandle _handle;
        public PostResponseContractToViewAddInAdapter(ExportContract.IPostOrCheckResponseContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

        ~PostResponseContractToViewAddInAdapter()
        {
        }

    	public override Int32 StatusCode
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
		/// DateTime and string are serializable and pass through unconverted; only enums and nested
		/// types need an adapter.
		/// </summary>
		public override DateTime ExpectedCompletionTime
		{
		    get { return _contract.ExpectedCompletionTime; }
            set { _contract.ExpectedCompletionTime = value; }
		}

		public override string Location
		{
		    get { return _contract.Location; }
            set { _contract.Location = value; }
		}

		public override AddInView.eResponseStatus Status
		{
		    get { return (AddInView.eResponseStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
		}


		public override IList<AddInView.Message> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIList<IMessageContract, AddInView.Message>(this._contract.Messages, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
			set
			{
    			this._contract.Messages = CollectionAdapters.ToIListContract<AddInView.Message, IMessageContract>(value, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
		}
		
		/// <summary>
		/// Read by PostResponseAddInAdapter.ViewToContractAdapter to unwrap this adapter back to
		/// its contract.
		/// </summary>
		internal ExportContract.IPostOrCheckResponseContract GetSourceContract()
		{
			return this._contract;
		}
	}

	/// <summary>
	/// View-to-contract adapter for post-or-check responses; PostResponseAddInAdapter can create it
	/// around a null view.
	/// </summary>
	public class PostResponseViewToContractAddInAdapter : ContractBase, ExportContract.IPostOrCheckResponseContract
	{
		private AddInView.PostOrCheckResponse _view;
		/// <summary>
		/// Reached with a null view from PostResponseAddInAdapter.ViewToContractAdapter; the object
		/// is still built, and reading any member then throws NullReferenceException.
		/// </summary>
		public PostResponseViewToContractAddInAdapter(AddInView.PostOrCheckResponse view)
		{
			this._view = view;
		}

    	public virtual Int32 StatusCode
		{
		    get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
		}

		public virtual string AcknowledgementID
		{
		    get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
		}

		public virtual DateTime ExpectedCompletionTime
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
		    get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (AddInView.eResponseStatus)value; }
		}


		public virtual IListContract<ExportContract.IMessageContract> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIListContract<AddInView.Message, ExportContract.IMessageContract>(this._view.Messages, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
			set
			{
    			this._view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, AddInView.Message>(value, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
		}
		
		/// <summary>
		/// Lets PostResponseAddInAdapter.ContractToViewAdapter return the original view.
		/// </summary>
		internal AddInView.PostOrCheckResponse GetSourceView()
		{
			return this._view;
		}
	}

	/// <summary>
	/// Static converters for the base Response type; every *AddInAdapter class below repeats this
	/// unwrap-or-wrap rule.
	/// </summary>
	public class ResponseAddInAdapter
	{
		/// <summary>
		/// Unwraps only when the contract is in this AppDomain and its runtime type is exactly
		/// ResponseViewToContractAddInAdapter, so a subclass is wrapped again. A view V sent out as
		/// new ResponseViewToContractAddInAdapter(V) and passed back here returns V itself. An
		/// object from another AppDomain is always wrapped without a type check.
		/// </summary>
		internal static AddInView.Response ContractToViewAdapter(ExportContract.IResponseContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(ResponseViewToContractAddInAdapter)))
					return ((ResponseViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new ResponseContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new ResponseContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// Mirror of the method above: a ResponseContractToViewAddInAdapter from this AppDomain
		/// yields its original contract, so a contract that reached the add-in and came back
		/// arrives at the host unwrapped; any other view gets a new adapter. There is no null guard
		/// here.
		/// </summary>
		internal static ExportContract.IResponseContract ViewToContractAdapter(AddInView.Response view)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(view))
		    {
				if (view.GetType().Equals(typeof(ResponseContractToViewAddInAdapter)))
					return ((ResponseContractToViewAddInAdapter)view).GetSourceContract();					
				else
					return new ResponseViewToContractAddInAdapter(view);
		    }
		    else
		    {
				return new ResponseViewToContractAddInAdapter(view);
		    }
		}
	}

	/// <summary>
	/// Converters for post-or-check responses; only the view-to-contract direction checks for null.
	/// </summary>
	public class PostResponseAddInAdapter
	{
		/// <summary>
		/// Same exact-type unwrap as ResponseAddInAdapter, for
		/// PostResponseViewToContractAddInAdapter.
		/// </summary>
		internal static AddInView.PostOrCheckResponse ContractToViewAdapter(ExportContract.IPostOrCheckResponseContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(PostResponseViewToContractAddInAdapter)))
					return ((PostResponseViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new PostResponseContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new PostResponseContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// A null view yields an adapter around null rather than a null contract, so the caller
		/// always gets an object, but any member read on it throws NullReferenceException.
		/// </summary>
		internal static ExportContract.IPostOrCheckResponseContract ViewToContractAdapter(AddInView.PostOrCheckResponse view)
		{
		    if(view != null)
		    {
			    // A non-null view follows the usual rule: unwrap a local
			    // PostResponseContractToViewAddInAdapter, otherwise wrap.
			    if(!RemotingServices.IsObjectOutOfAppDomain(view))
			    {
					if (view.GetType().Equals(typeof(PostResponseContractToViewAddInAdapter)))
						return ((PostResponseContractToViewAddInAdapter)view).GetSourceContract();					
					else
						return new PostResponseViewToContractAddInAdapter(view);
			    }
			    else
			    {
					return new PostResponseViewToContractAddInAdapter(view);
			    }
			}
			else
			{
					return new PostResponseViewToContractAddInAdapter(null);			
			}
		}
	}

	/// <summary>
	/// Converters for update-contributions responses, following the same unwrap-or-wrap rule with
	/// no null guard.
	/// </summary>
	public class RetrieveUpdateContributionsResponseAddInAdapter
	{
		/// <summary>
		/// Returns the original view when the contract is a local
		/// RetrieveUpdateContributionsResponseViewToContractAddInAdapter; otherwise it wraps.
		/// </summary>
		internal static AddInView.RetrieveUpdateContributionsResponse ContractToViewAdapter(ExportContract.IRetrieveUpdateContributionsResponseContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(RetrieveUpdateContributionsResponseViewToContractAddInAdapter)))
					return ((RetrieveUpdateContributionsResponseViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new RetrieveUpdateContributionsResponseContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new RetrieveUpdateContributionsResponseContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// Returns the original contract when the view is a local
		/// RetrieveUpdateContributionsResponseContractToViewAddInAdapter; otherwise it wraps.
		/// </summary>
		internal static ExportContract.IRetrieveUpdateContributionsResponseContract ViewToContractAdapter(AddInView.RetrieveUpdateContributionsResponse view)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(view))
		    {
				if (view.GetType().Equals(typeof(RetrieveUpdateContributionsResponseContractToViewAddInAdapter)))
					return ((RetrieveUpdateContributionsResponseContractToViewAddInAdapter)view).GetSourceContract();					
				else
					return new RetrieveUpdateContributionsResponseViewToContractAddInAdapter(view);
		    }
		    else
		    {
				return new RetrieveUpdateContributionsResponseViewToContractAddInAdapter(view);
		    }
		}
	}

	/// <summary>
	/// Converters for member-enrolment responses, again the unwrap-or-wrap rule with no null guard.
	/// </summary>
	public class RetrieveMemberEnrolmentResponseAddInAdapter
	{
		/// <summary>
		/// Unwraps a local RetrieveMemberEnrolmentResponseViewToContractAddInAdapter to its view;
		/// otherwise it builds a contract-to-view adapter.
		/// </summary>
		internal static AddInView.RetrieveMemberEnrolmentResponse ContractToViewAdapter(ExportContract.IRetrieveMemberEnrolmentResponseContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(RetrieveMemberEnrolmentResponseViewToContractAddInAdapter)))
					return ((RetrieveMemberEnrolmentResponseViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new RetrieveMemberEnrolmentResponseContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new RetrieveMemberEnrolmentResponseContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// Unwraps a local RetrieveMemberEnrolmentResponseContractToViewAddInAdapter to its
		/// contract; otherwise it builds a view-to-contract adapter.
		/// </summary>
		internal static ExportContract.IRetrieveMemberEnrolmentResponseContract ViewToContractAdapter(AddInView.RetrieveMemberEnrolmentResponse view)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(view))
		    {
				if (view.GetType().Equals(typeof(RetrieveMemberEnrolmentResponseContractToViewAddInAdapter)))
					return ((RetrieveMemberEnrolmentResponseContractToViewAddInAdapter)view).GetSourceContract();					
				else
					return new RetrieveMemberEnrolmentResponseViewToContractAddInAdapter(view);
		    }
		    else
		    {
				return new RetrieveMemberEnrolmentResponseViewToContractAddInAdapter(view);
		    }
		}
	}

	/// <summary>
	/// Adapter for the base Response with only the four members shared by all responses;
	/// ResponseAddInAdapter decides between creating it and unwrapping.
	/// </summary>
	[AddInAdapter]
	public class ResponseContractToViewAddInAdapter : AddInView.Response
	{
		/// <summary>
		/// It is read on each access and, when remote, kept alive through the ContractHandle in
		/// _handle.
		/// </summary>
		private ExportContract.IResponseContract _contract;
		private ContractHandle _handle;
        public ResponseContractToViewAddInAdapter(ExportContract.IResponseContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

        ~ResponseContractToViewAddInAdapter()
        {
        }

    	public override Int32 StatusCode
		{
		    get { return _contract.StatusCode; }
            set { _contract.StatusCode = value; }
		}

		public override string AcknowledgementID
		{
		    get { return _contract.AcknowledgementID; }
            set { _contract.AcknowledgementID = value; }
		}

		public override AddInView.eResponseStatus Status
		{
		    get { return (AddInView.eResponseStatus)_contract.Status; }
            set { _contract.Status = (ExportContract.eResponseStatus)value; }
		}


		public override IList<AddInView.Message> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIList<IMessageContract, AddInView.Message>(this._contract.Messages, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
			set
			{
    			this._contract.Messages = CollectionAdapters.ToIListContract<AddInView.Message, IMessageContract>(value, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
		}
		
		/// <summary>
		/// Read by ResponseAddInAdapter.ViewToContractAdapter to unwrap this adapter back to its
		/// contract.
		/// </summary>
		internal ExportContract.IResponseContract GetSourceContract()
		{
			return this._contract;
		}
	}

	/// <summary>
	/// View-to-contract adapter for the base Response; like the others it has no null check on the
	/// view.
	/// </summary>
	public class ResponseViewToContractAddInAdapter : ContractBase, ExportContract.IResponseContract
	{
		private AddInView.Response _view;
		public ResponseViewToContractAddInAdapter(AddInView.Response view)
		{
			this._view = view;
		}

    	public virtual Int32 StatusCode
		{
		    get { return _view.StatusCode; }
            set { _view.StatusCode = value; }
		}

		public virtual string AcknowledgementID
		{
		    get { return _view.AcknowledgementID; }
            set { _view.AcknowledgementID = value; }
		}

		public virtual ExportContract.eResponseStatus Status
		{
		    get { return (ExportContract.eResponseStatus)_view.Status; }
            set { _view.Status = (AddInView.eResponseStatus)value; }
		}


		public virtual IListContract<ExportContract.IMessageContract> Messages
		{
		    get
			{
        		return CollectionAdapters.ToIListContract<AddInView.Message, ExportContract.IMessageContract>(this._view.Messages, MessageAddInAdapter.ViewToContractAdapter, MessageAddInAdapter.ContractToViewAdapter);
			}
			set
			{
    			this._view.Messages = CollectionAdapters.ToIList<ExportContract.IMessageContract, AddInView.Message>(value, MessageAddInAdapter.ContractToViewAdapter, MessageAddInAdapter.ViewToContractAdapter);
			}
		}
		
		/// <summary>
		/// Lets ResponseAddInAdapter.ContractToViewAdapter return the original view.
		/// </summary>
		internal AddInView.Response GetSourceView()
		{
			return this._view;
		}
	}

	/// <summary>
	/// Per-item converters that every Messages list in this file passes to CollectionAdapters,
	/// which calls them for each element that crosses in either direction.
	/// </summary>
	public class MessageAddInAdapter
	{
		/// <summary>
		/// A message that began as an add-in view comes back as that same view object; any other
		/// contract gets a new MessageContractToViewAddInAdapter on each call.
		/// </summary>
		internal static AddInView.Message ContractToViewAdapter(ExportContract.IMessageContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(MessageViewToContractAddInAdapter)))
					return ((MessageViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new MessageContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new MessageContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// A local MessageContractToViewAddInAdapter yields its original contract; any other view
		/// is wrapped anew.
		/// </summary>
		internal static ExportContract.IMessageContract ViewToContractAdapter(AddInView.Message view)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(view))
		    {
				if (view.GetType().Equals(typeof(MessageContractToViewAddInAdapter)))
					return ((MessageContractToViewAddInAdapter)view).GetSourceContract();					
				else
					return new MessageViewToContractAddInAdapter(view);
		    }
		    else
		    {
				return new MessageViewToContractAddInAdapter(view);
		    }
		}
	}

	/// <summary>
	/// Message adapter: every member goes straight to the contract, so a Description set here is on
	/// the host's object at once.
	/// </summary>
	[AddInAdapter]
	public class MessageContractToViewAddInAdapter : AddInView.Message
	{
		private ExportContract.IMessageContract _contract;
		private ContractHandle _handle;
        public MessageContractToViewAddInAdapter(ExportContract.IMessageContract contract)
		{
			this._contract = contract;
			this._handle = new ContractHandle(contract);
		}

        ~MessageContractToViewAddInAdapter()
        {
        }

    	/// <summary>
    	/// The view's LogType is in AddInView.Configuration and the contract's is in
    	/// ExportContract; they are cast by underlying value, so both must number their members
    	/// alike.
    	/// </summary>
    	public override AddInView.Configuration.LogType Severity
		{
		    get { return (AddInView.Configuration.LogType)_contract.Severity; }
            set { _contract.Severity = (ExportContract.LogType)value; }
		}

		public override string Description
		{
		    get { return _contract.Description; }
            set { _contract.Description = value; }
		}

		public override string Detail
		{
		    get { return _contract.Detail; }
            set { _contract.Detail = value; }
		}

		public override string UniqueRecordIdentifier
		{
		    get { return _contract.UniqueRecordIdentifier; }
            set { _contract.UniqueRecordIdentifier = value; }
		}

		public override string EmployeeName
		{
		    get { return _contract.EmployeeName; }
            set { _contract.EmployeeName = value; }
		}

		public override string Data
		{
		    get { return _contract.Data; }
            set { _contract.Data = value; }
		}

		public override string Field
		{
		    get { return _contract.Field; }
            set { _contract.Field = value; }
		}


		
		/// <summary>
		/// Read by MessageAddInAdapter.ViewToContractAdapter to unwrap this adapter back to its
		/// contract.
		/// </summary>
		internal ExportContract.IMessageContract GetSourceContract()
		{
			return this._contract;
		}
	}

	/// <summary>
	/// Exposes an add-in Message view through IMessageContract; ContractBase supplies the IContract
	/// members.
	/// </summary>
	public class MessageViewToContractAddInAdapter : ContractBase, ExportContract.IMessageContract
	{
		private AddInView.Message _view;
		public MessageViewToContractAddInAdapter(AddInView.Message view)
		{
			this._view = view;
		}

    	/// <summary>
    	/// Reverse Severity cast: the view enum value goes to the contract member with the same
    	/// number.
    	/// </summary>
    	public virtual ExportContract.LogType Severity
		{
		    get { return (ExportContract.LogType)_view.Severity; }
            set { _view.Severity = (AddInView.Configuration.LogType)value; }
		}

		public virtual string Description
		{
		    get { return _view.Description; }
            set { _view.Description = value; }
		}

		public virtual string Detail
		{
		    get { return _view.Detail; }
            set { _view.Detail = value; }
		}

		public virtual string UniqueRecordIdentifier
		{
		    get { return _view.UniqueRecordIdentifier; }
            set { _view.UniqueRecordIdentifier = value; }
		}

		public virtual string EmployeeName
		{
		    get { return _view.EmployeeName; }
            set { _view.EmployeeName = value; }
		}

		public virtual string Field
		{
		    get { return _view.Field; }
            set { _view.Field = value; }
		}

		public virtual string Data
		{
		    get { return _view.Data; }
            set { _view.Data = value; }
		}


		/// <summary>
		/// Lets MessageAddInAdapter.ContractToViewAdapter return the original view.
		/// </summary>
		internal AddInView.Message GetSourceView()
		{
			return this._view;
		}
	}

	/// <summary>
	/// Converters for ContributionReasonsRelatedFields, following the same unwrap-or-wrap rule as
	/// the other adapter classes.
	/// </summary>
	public class ContributionReasonsRelatedFieldsAddInAdapter
	{
		/// <summary>
		/// Unwraps a local ContributionReasonsRelatedFieldsViewToContractAddInAdapter to its view;
		/// otherwise it builds a contract-to-view adapter.
		/// </summary>
		internal static AddInView.ContributionReasonsRelatedFields ContractToViewAdapter(ExportContract.IContributionReasonsRelatedFieldsContract contract)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(contract))
		    {
				if (contract.GetType().Equals(typeof(ContributionReasonsRelatedFieldsViewToContractAddInAdapter)))
					return ((ContributionReasonsRelatedFieldsViewToContractAddInAdapter)contract).GetSourceView();					
				else
					return new ContributionReasonsRelatedFieldsContractToViewAddInAdapter(contract);
		    }
		    else
		    {
				return new ContributionReasonsRelatedFieldsContractToViewAddInAdapter(contract);
		    }
		}
		
		/// <summary>
		/// Unwraps a local ContributionReasonsRelatedFieldsContractToViewAddInAdapter to its
		/// contract; otherwise it builds a view-to-contract adapter.
		/// </summary>
		internal static ExportContract.IContributionReasonsRelatedFieldsContract ViewToContractAdapter(AddInView.ContributionReasonsRelatedFields view)
		{
		    if(!RemotingServices.IsObjectOutOfAppDomain(view))
		    {
				if (view.GetType().Equals(typeof(ContributionReasonsRelatedFieldsContractToViewAddInAdapter)))
					return ((ContributionReasonsRelatedFieldsContractToViewAddInAdapter)view).GetSourceContract();					
				else
					return new ContributionReasonsRelatedFieldsViewToContractAddInAdapter(view);
		    }
		    else
		    {
				return new ContributionReasonsRelatedFieldsViewToContractAddInAdapter(view);
		    }
		}
	}
}
