/*
 * Supplies concrete add-in types that differ only in their System.AddIn metadata. The abstract
 * base turns the view's members into plain auto-properties and empty methods, and three subclasses
 * add AddIn and QualificationData attributes on top of it. Nothing here does any work when called;
 * the types exist to be discovered and compared by the code under test.
 */
using System;
using System.AddIn;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using AddInView;

namespace PensionExport.Tests
{
    /// <summary>Add-ins of one provider in two versions, and one more, for GetAvailableAddIns.</summary>
    public abstract class TestAddIn : ExportAddInView
    {
        /// <summary>
        /// Auto-properties only store what is assigned, and no method below reads or changes them,
        /// so a test gets back exactly what it set.
        /// </summary>
        public override Header Header { get; set; }
        public override IList<Detail> DetailList { get; set; }
        public override Configuration Configuration { get; set; }
        public override IList<PostOrCheckResponse> PostDataResponses { get; set; }
        public override PostOrCheckResponse CheckStatusResponse { get; set; }
        public override RetrieveUpdateContributionsResponse RetrieveUpdateContributionsResponse { get; set; }
        public override RetrieveMemberEnrolmentResponse RetrieveMemberEnrolmentResponse { get; set; }
        public override IEventAggregator EventAggregator { get; set; }
        public override bool IsCancellationRequested { get; set; }
        /// <summary>
        /// Each method is a no-op, so calling any of them on a discovered add-in has no effect.
        /// </summary>
        public override void AddDetail(Detail detail) { }
        public override void CheckProcessingStatus(string url, string username, string password) { }
        public override void PostUpdateContributionsData(string username, string password) { }
        public override void GetUpdateContributionsResponse(string username, string password) { }
        public override void PostMemberEnrolmentData(string username, string password) { }
        public override void GetMemberEnrolmentResponse(string username, string password) { }
        public override void PostLeavingWorkersData(string username, string password) { }
        public override void SetInitialSettings() { }
    }

    [AddIn("Test V1", Version = "1.0.0.0")]
    [QualificationData("ID", "90")]
    [QualificationData("Provider", "Test Provider")]
    public class TestAddInV1 : TestAddIn { }

    [AddIn("Test V2", Version = "2.0.0.0")]
    [QualificationData("ID", "91")]
    [QualificationData("Provider", "Test Provider")]
    public class TestAddInV2 : TestAddIn { }

    /// <summary>
    /// Same version string as V1 but a different Provider, so it stands apart from the pair above.
    /// </summary>
    [AddIn("Other", Version = "1.0.0.0")]
    [QualificationData("ID", "92")]
    [QualificationData("Provider", "Other Provider")]
    public class OtherAddIn : TestAddIn { }
}
