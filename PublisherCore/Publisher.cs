/*
 * Collects submission items and sends the pending ones in batches. Transport failures go into
 * PublisherErrors, and data errors stay on the items. Send builds submissions and takes one
 * connector. For each submission it groups pending items by GroupKey, sends them BatchSize at a
 * time, and applies each response to item states. It stops at the first error response or after a
 * batch once Cancel has set its flag. Progress is reported through OnAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Publisher : Disposable
    {
        public delegate void ActionHandler(string text, int? progress = null, int? total = null);

        public delegate void CancelledHandler();

        /// <summary>
        /// The maximum number of items placed in one request; 45 pending items in one group go out
        /// as 20, 20 and 5.
        /// </summary>
        public int BatchSize { get; set; } = 20;

        public Publisher(string description, Uri baseAddress) : this(description) => BaseAddress = baseAddress;


        public Publisher(string description) 
        { 
            Description = description;
            Items = new List<ISubmissionItem>();
            PublisherErrors = new Dictionary<string, string>();
        }

        public IDictionary<string, string> PublisherErrors { get; set; }

        /// <summary>
        /// Leaves out entries whose message contains "(Error 400)" and formats the rest as
        /// "key|message".
        /// </summary>
        public string[] Errors => PublisherErrors.Where(it => !it.Value.Contains("(Error 400)"))
            .Select(e => $"{e.Key}|{e.Value}").ToArray();

        /// <summary>
        /// Maps each item's position in Items to its errors, skipping items whose Errors is null.
        /// </summary>
        public IDictionary<int, string[]> DataErrors => Items.Select(it => new {Index = Items.IndexOf(it), it.Errors})
            .Where(it => it.Errors != null).ToDictionary(it => it.Index, it => it.Errors);

        public virtual string SendingDescription => "Sending";

        public bool HasError => 0 != (PublisherErrors?.Count ?? 0);

        public string Description { get; set; }

        /// <summary>
        /// True when no item is pending, including when Items is empty.
        /// </summary>
        public bool Sent => !Items.Any(c => c.IsPending);
        public bool Cancelled { get; private set; }

        public bool Failed => HasError || Cancelled;

        public bool PublishComplete { get; private set; }

        public List<ISubmissionItem> Items { get; }

        public event ActionHandler OnAction;
        public event CancelledHandler OnCancel;

        public Uri BaseAddress { get; set; }

        /// <summary>
        /// Creates a new Connector on each read, so Send reads it once and reuses that connector
        /// for every submission.
        /// </summary>
        public virtual Connector Connector => new Connector
        {
            BaseUri = BaseAddress,
        };

        /// <summary>
        /// Removes every item whose runtime type equals that of the given item; the argument serves
        /// only as a type sample.
        /// </summary>
        public void RemoveAllOfType(ISubmissionItem ofType) => Items.RemoveAll(i => i.GetType() == ofType.GetType());

        public void Add(ISubmissionItem item) => Items.Add(item);

        public virtual string Dump() => JsonConvert.SerializeObject(this);

        /// <summary>
        /// pendingItems is a deferred query, so it is evaluated again each time it is used.
        /// </summary>
        public virtual bool Send()
        {
            var pendingItems = Items.Where(i => i.IsPending);
            if (pendingItems.Any())
            {
                var items = CreateSubmissions(pendingItems);
                try
                {
                    var connector = Connector;
                    foreach (var submission in items)
                        if (!Send(submission, connector)) break;
                }
                catch (Exception ex)
                {
                    // Keyed by exception type name, so a later exception of the same type
                    // overwrites the earlier message.
                    PublisherErrors[ex.GetType().Name ?? ""] = ex.GetMessage();
                }
            }

            // Re-evaluating the deferred query drops items that are now sent. Under
            // SubmissionItem's rules, where a pending item is never sent, this is true only when
            // nothing is left pending.
            PublishComplete = pendingItems.All(si => si.IsSent);
            return PublishComplete && !HasError;

        }

        public virtual void Cancel()
        {
            Cancelled = true;
            OnCancel?.Invoke();
        }

        protected IEnumerable<ISubmission> CreateSubmissions(IEnumerable<ISubmissionItem> pendingItems)
            => CreateSubmissions(pendingItems.Select(i => i.GetType()).Distinct(), pendingItems);

        /// <summary>
        /// The base version puts all pending items into one Submission when any exist; an override
        /// can split them by the distinct item types.
        /// </summary>
        protected virtual IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes,
            IEnumerable<ISubmissionItem> pendingItems)
        {
            var result = new List<ISubmission>();

            if (pendingTypes.Any()) result.Add(new Submission<ISubmissionItem>(pendingItems));

            return result;
        }

        protected void UpdateAction(string text = null) => RaiseAction(text);

        protected void RaiseAction(string text, int? progress = null, int? total = null)
        {
            // Pauses 100 ms before each progress event.
            Thread.Sleep(100);
            // The handler receives the count of sent items over the count of changed items, both
            // taken from Items, rather than the progress and total arguments.
            OnAction?.Invoke(text, Items.Count(i => i.IsSent), Items.Count(i => i.IsChanged));
        }

        protected virtual void SetCachingRequirement(Response response)
        {
        }

        /// <summary>
        /// Returns false on cancellation or an error response, which makes the outer Send stop
        /// processing further submissions.
        /// </summary>
        private bool Send(ISubmission submission, Connector connector)
        {
            // The first item's type name is used in the progress messages.
            var submissionType = $"{submission.GetSubmissionItems()?.FirstOrDefault().GetType().Name}";

            // get all the distinct pending items
            var pendingItems = submission.GetSubmissionItems().Where(it => it.IsPending).ToArray();

            // group them by their group key, in ascending order
            var groups = pendingItems.GroupBy(si => si.GroupKey).OrderBy(g => g.Key);

            // process each group in turn...
            foreach (var group in groups)
            {
                // only process the items that are pending..
                while (group.Any(si => si.IsPending))
                {
                    // Replaces the submission's contents with up to BatchSize still-pending items
                    // of this group. Items leave the loop only by ceasing to be pending: they are
                    // marked sent on a valid response or, for SubmissionItem, given Errors during
                    // ProcessResponse.
                    submission.AddSubmissionItems(group.Where(r => r.IsPending).Take(BatchSize));
                    // For 45 pending items, the first batch reads "Sending Xs 1 to 20 of 45...".
                    UpdateAction($"{SendingDescription} {submissionType}s " +
                                 $@"{pendingItems.Count(i => i.IsSent) + 1} to {
                                         pendingItems.Count(i => i.IsSent) + submission.GetSubmissionItems().Count()
                                     } of {pendingItems.Count()}...");
                    var response = connector.Send(submission);
                    // State is updated before the response is processed, so ProcessResponse sees
                    // which items were marked sent.
                    submission.UpdateItemStates(response);
                    submission.ProcessResponse(response, PublisherErrors);

                    if (Cancelled || response.IsError)
                    {
                        // SetCachingRequirement is a hook that is empty here.
                        if (response.IsError) SetCachingRequirement(response);
                        return false;
                    }
                    
                    // A 400 response leaves the batch unsent, so the loop picks up whichever of
                    // its items are still pending on the next pass.
                    if (response.IsDataError) UpdateAction($"{submissionType}s has {pendingItems.Count(it => it.Errors?.Any() == true)} data errors. Reprocessing items...");
                    else UpdateAction($"Sent {submissionType}s {pendingItems.Count(si => si.IsSent)} of {pendingItems.Count()}");
                }
            }

            return true;
        }

    }
}
