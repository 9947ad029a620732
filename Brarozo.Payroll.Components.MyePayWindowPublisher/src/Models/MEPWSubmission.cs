using System.Collections.Generic;
using System.Linq;
using System.Net;
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// A batch of items for one employer that maps the portal's reply back onto each item.
    /// </summary>
    public class MEPWSubmission<T> : Submission<T>
        where T : ISubmissionItem
    {
        protected readonly Employer employer;

        public MEPWSubmission(Employer employer, IEnumerable<T> items = null) : base(items)
        {
            this.employer = employer;
        }

        [JsonIgnore]
        public virtual ProblemDetails Error { get; set; }

        /// <summary>
        /// The older connector's switch: new items are posted, the others put.
        /// </summary>
        [JsonIgnore]
        public bool IsPost => RestMethod == RestMethod.Post;

        /// <summary>
        /// On 400 the validation errors keyed by item position go on the item at that index, and
        /// the "$" ones (about the whole body) on the first item.
        /// </summary>
        public override bool UpdateItemStates(Response response)
        {
            base.UpdateItemStates(response);
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                Error = response.Extract<ProblemDetails>()?.Value;
                var items = this.ToArray();
                foreach (var error in Extensions.ValidationErrors(response))
                    items[error.Key == "$" ? 0 : error.Key.ToInt()].Errors = error.Value;
            }
            else if (!response.IsValid)
            {
                Error = response.Content?.JConvert<ProblemDetails>()?.Value;
            }

            return IsSent;
        }

        /// <summary>
        /// Adds one entry per failed batch, keyed by type name and lowest GroupKey.
        /// </summary>
        public override void ProcessResponse(Response response, IDictionary<string, string> publisherErrors)
        {
            if (response.IsValid) return;

            var content = response.Extract<ProblemDetails>()?.Value;
            var message = content != null
                ? $"{content.Title} (Error {content.Status}){content.Detail.NullFormat(value => ", Detail: " + value)}"
                : "Internal: " + response.StatusMessage;
            publisherErrors[$"{GetType().Name}[{GetSubmissionItems().Min(it => it.GroupKey)}]"] = message;
        }
    }
}
