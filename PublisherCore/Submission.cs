/*
 * Holds a batch of items as a list that is sent as one request. Publisher refills it batch by
 * batch through AddSubmissionItems, and the list itself is the serialized content. After each
 * response, every item is marked sent or not according to whether the response is valid.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class Submission<T> : List<T>, ISubmissionList<T>
        where T : ISubmissionItem
    {
        public Submission(IEnumerable<T> items = null)
        {
            if (items != null) AddRange(items);
        }

        /// <summary>
        /// An empty submission counts as sent.
        /// </summary>
        public virtual bool IsSent => this.All(i => i.IsSent);

        /// <summary>
        /// The verb comes from the first item, which relies on Publisher grouping a batch by
        /// GroupKey; an empty list gives None.
        /// </summary>
        public virtual RestMethod RestMethod
        {
            get
            {
                var first = this.FirstOrDefault();
                return first == null ? RestMethod.None : first.RestMethod;
            }
        }

        public virtual object Content => this;

        public virtual string Url { get; }

        public virtual bool CanResend => false;

        /// <summary>
        /// Every item gets the same outcome, so a 400 or any error leaves the whole batch unsent.
        /// </summary>
        public virtual bool UpdateItemStates(Response response)
        {
            ForEach(i =>
            {
                i.IsSent = response.IsValid;
            });
            return IsSent;
        }

        /// <summary>
        /// A hook that does nothing here; subclasses can record item or publisher errors in it.
        /// </summary>
        public virtual void ProcessResponse(Response response, IDictionary<string, string> publisherErrors) { }

        /// <summary>
        /// Disposal only clears the list and does not dispose the items.
        /// </summary>
        public virtual void Dispose() => Clear();

        /// <summary>
        /// By default this replaces the current contents. Items that are not of type T are skipped.
        /// </summary>
        public void AddSubmissionItems(IEnumerable<ISubmissionItem> items, bool clear = true)
        {
            if (clear) Clear();

            foreach (var item in items.OfType<T>()) Add(item);
        }

        /// <summary>
        /// Returns a new list of the items typed as ISubmissionItem; changing that list does not
        /// change the submission.
        /// </summary>
        public List<ISubmissionItem> GetSubmissionItems()
        {
            var result = new List<ISubmissionItem>();
            foreach (var item in this) result.Add(item);

            return result;
        }
    }
}
