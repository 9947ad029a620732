/*
 * Contract for a batch sent to a remote endpoint. It holds submission items and exposes the url,
 * the POST choice, the content and whether the batch can be resent. It receives the service
 * Response to update item states and process errors through a publisher error dictionary.
 */
using System.Collections.Generic;
namespace Brarozo.Payroll.Components.PublisherCore
{
#pragma warning disable EC047 // Instance members should use 'this.' keyword to outline them as local members.
	public interface ISubmission
	{
		bool IsSent { get; }

		bool IsPost { get; }

		object Content { get; }

		string Url { get; }

		bool CanResend { get; }

		bool UpdateItemStates(Response response);

        void ProcessResponse(Response response, IDictionary<string,string> publisherErrors);

        /// <summary>
        /// Callers that omit clear get the default of true.
        /// </summary>
        void AddSubmissionItems(IEnumerable<ISubmissionItem> submissionItems, bool clear = true);

		List<ISubmissionItem> GetSubmissionItems();
	}
#pragma warning restore EC047 // Instance members should use 'this.' keyword to outline them as local members.
}
