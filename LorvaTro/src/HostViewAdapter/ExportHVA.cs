/*
 * Abstract contract for an export run. COM clients see the header, the detail list, the
 * configuration and an event aggregator. The web-service operations and their stored responses are
 * protected internal, so only subclasses or this assembly can reach them. Posting and fetching
 * operations take the username and password as arguments, and the status check also takes a URL.
 * Each response is a writable property, so an implementation can keep the result of a call for
 * later reading. A cancellation flag sits alongside them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public abstract class ExportHVA
    {
        //COM Interfaces
        public abstract Header Header { get; set; }

        public abstract IList<Detail> DetailList { get; set; }


        public abstract Configuration Configuration { get; set; }

        public abstract IEventAggregator EventAggregator { get; set; }

        //internal so that this data can be handled in a flexible way
        protected internal abstract IList<PostOrCheckResponse> PostDataResponses { get; set; }

        protected internal abstract RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse { get; set; }

        protected internal abstract RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse { get; set; }

        protected internal abstract PostOrCheckResponse CheckStatusResponse { get; set; }

        /// <summary>
        /// Appends a single detail, as an alternative to replacing DetailList as a whole.
        /// </summary>
        public abstract void AddDetail(Detail detail);

        protected internal abstract void CheckProcessingStatus(string url, string username, string password);

        protected internal abstract void PostUpdateContributionsData(string username, string password);

        protected internal abstract void GetUpdateContributionsResponse(string username, string password);

        protected internal abstract void PostMemberEnrolmentData(string username, string password);

        protected internal abstract void GetMemberEnrolmentResponse(string username, string password);

        protected internal abstract void PostLeavingWorkersData(string username, string password);

        protected internal abstract void SetInitialSettings();

        protected internal abstract bool IsCancellationRequested { get; set; }
    }
}
