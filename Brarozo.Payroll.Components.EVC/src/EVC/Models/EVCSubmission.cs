using System.Collections.Generic;
using System.Linq;
using System.Net;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.EVC.Models
{
    /// <summary>
    /// Submission that maps API responses onto individual items and a single top-level error.
    /// </summary>
    public class EVCSubmission<T> : Submission<T> where T : ISubmissionItem
    {
        public EVCSubmission(IEnumerable<T> items)
            : base(items)
        {
        }

        /// <summary>
        /// Holds the top level error encountered when processing the submission.
        /// </summary>
        [JsonIgnore]
        public virtual ProblemDetails Error { get; set; }

        /// <summary>
        /// Updates items with response from result of a push to the API endpoint.
        /// </summary>
        public override bool UpdateItemStates(Response response)
        {
            // A 400 response carries per-item validation errors. Items are not marked sent in this
            // branch.
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // Deals with model validation errors by setting errors on each submission item.
                Error = response.Extract<ProblemDetails>()?.Value;
                IDictionary<string, string[]> validationErrors = response.ValidationErrors();
                T[] submissions = ToArray();

                // Keys are item indexes in submission order. The "$" key holds a body-level error
                // with no item, so it is skipped.
                validationErrors.Where(it => it.Key != "$").Each(error =>
                {
                    submissions[error.Key.ToInt()].Errors = error.Value;
                });
            }
            else
            {
                if (!response.IsValid)
                {
                    // Other failures keep only a non-empty problem body as the error. A missing
                    // body leaves Error null.
                    Error = response.Content == null ? null : global::Brarozo.Payroll.Components.PublisherCore.Extensions.JConvert<ProblemDetails>(response.Content)?.Value;
                }
                // All items share one outcome, so a failed non-400 response marks every item
                // unsent.
                ForEach(i => i.IsSent = response.IsValid);
            }
            // The result reflects only the states just assigned to the items.
            return IsSent;
        }

        /// <summary>
        /// Will process errors and assign to appropriate items within the collection.
        /// </summary>
        public override void ProcessResponse(Response response, IDictionary<string, string> publisherErrors)
        {
            if (response.IsValid)
            {
                return;
            }
            // One entry is added per failed submission, keyed by type and smallest group key. If
            // the same key is added twice, the dictionary's Add rules apply.
            publisherErrors.Add(GetErrorKey(), GetErrorMessage(response));
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                AssignErrors(response.ValidationErrors(), ToArray());
            }
        }

        /// <summary>
        /// Returns a unique key based on current object for use in response error handling.
        /// </summary>
        private string GetErrorKey()
        {
            // For example, with smallest group key 7 this gives
            // "EVCEmployeeYearToDatesSubmission[7]".
            return $"{GetType().Name}[{this.Min(i => i.GroupKey)}]";
        }

        /// <summary>
        /// Gets the best error message available from the response.
        /// Either the description provided by the Problem Details payload or a description of the Response Status Message.
        /// </summary>
        private string GetErrorMessage(Response response)
        {
            // Falls back to "Internal: " plus the status message when no problem body can be
            // extracted.
            return response.Extract<ProblemDetails>()?.GetProblemMessage()
                   ?? "Internal: " + response.StatusMessage;
        }

        /// <summary>
        /// Splits the validation errors and assigns them to the corresponding item.
        /// </summary>
        private void AssignErrors(IDictionary<string, string[]> validationErrors, T[] items)
        {
            // Accepts a null dictionary. As in UpdateItemStates, keys index the item array and "$"
            // is skipped.
            validationErrors?.Where(e => e.Key != "$").Each(e =>
            {
                items[e.Key.ToInt()].Errors = e.Value;
            });
        }
    }
}
