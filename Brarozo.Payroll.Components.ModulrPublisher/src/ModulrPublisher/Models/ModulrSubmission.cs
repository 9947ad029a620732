/*
 * A batch of submission items that reads the service reply for the batch as a whole.
 * UpdateItemStates handles a 400 reply by mapping validation errors onto items by index. For any
 * other reply it marks every item sent or not sent according to the reply's validity and stamps
 * sent Payments with the current time. ProcessResponse adds one summary error per failed batch,
 * keyed by the type name and the lowest group key.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    public class ModulrSubmission<T> : Submission<T>
        where T : ISubmissionItem
    {
        public ModulrSubmission(IEnumerable<T> items = null) : base(items)
        {
        }

        [JsonIgnore]
        public virtual ProblemDetails Error { get; set; }

        public override bool UpdateItemStates(Response response)
        {

            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                // Value turns an all-empty ProblemDetails into null, so Error stays null when the
                // body has none of its fields.
                Error = response.Extract<ProblemDetails>()?.Value;

                var validationErrors = Extensions.ValidationErrors(response);

                var submissions = this.ToArray();

                // Keys other than "$" are item positions. For example, key "2" sets the Errors of
                // submissions[2], the third item.
                validationErrors.Where(it => it.Key != "$")
                    .Each(error =>
                        submissions[error.Key.ToInt()].Errors = error.Value
                     );

                // "$" marks errors on the body as a whole, and these are attached to the first
                // item.
                validationErrors.Where(it => it.Key == "$")
                    .Each(error => 
                        submissions[0].Errors = error.Value
                    );
            }
            else
            {
                if (!response.IsValid)
                {
                    Error = response.Content?.JConvert<ProblemDetails>()?.Value;
                }

                // Every item gets the batch outcome, because one reply covers all of them.
                ForEach(i => i.IsSent = response.IsValid);

                foreach (Payment record in this.OfType<Payment>())
                {
                    if (record.IsSent)
                    {
                        // Uses local time, and only for Payments that were just marked sent.
                        record.CreatedDate = DateTime.Now;
                    }
                }
            }
            
            // Runs after both branches, and marks every Payment sent only when the reply is
            // valid.
            if (response.IsValid)
            {
                SetAllPaymentStatusToSent();
            }
            // Returns true in every case.
            return true;
        }

        public override void ProcessResponse(Response response, IDictionary<string, string> publisherErrors)
        {
            //Stop if no error of the response is ok
            if (response.IsValid == true)
            {
                return;
            }

            string name = GetType().Name ?? "";

            // The lowest GroupKey among the items names the batch in the error key.
            var firstKey = GetSubmissionItems().Min(it => it.GroupKey);
            ProblemDetails content = response?.Extract<ProblemDetails>();

            string message = (content != null)
                              ? $@"{content.Title} (Error {content.Status}){content.Detail.NullFormat(value => ", Detail: " + value)}"
                              : "Internal: " + response.StatusMessage;

            // IDictionary.Add throws when the key already exists, so each type-name and first-key
            // pair can be added only once per dictionary.
            publisherErrors.Add($@"{name}[{firstKey}]", message);
        }

        private void SetAllPaymentStatusToSent()
        {
            foreach (Payment payment in this.OfType<Payment>())
            {
                payment.IsSent = true;
            }
        }
    }
}
