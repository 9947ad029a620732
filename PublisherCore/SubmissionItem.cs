/*
 * Base for items a Publisher sends. The REST verb follows from whether the item is deleted, new or
 * changed. An item is pending while it has a verb and is unsent, unblocked and free of errors.
 * Every public property here is JsonIgnore, so none of them is serialized.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brarozo.Payroll.Components.PublisherCore
{
    public class SubmissionItem : Disposable, ISubmissionItem
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        [JsonIgnore]
        public virtual bool IsChanged { get; set; } = true;

        [JsonIgnore]
        public virtual bool IsNew => true;
        [JsonIgnore]
        public virtual bool IsDeleted { get; set; } = false;
        [JsonIgnore]
        public bool IsSent { get; set; }
        [JsonIgnore]
        public bool IsBlocked { get; set; }

        public SubmissionItem()
        {
        }

        /// <summary>
        /// For example, a new item that is sent, blocked or has errors stops being pending.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsPending => RestMethod != RestMethod.None && CanSend;

        [JsonIgnore]
        public virtual RestMethod RestMethod => GetRestMethod();

        /// <summary>
        /// The numeric value of the verb, so Publisher sends groups in the enum's value order.
        /// </summary>
        [JsonIgnore]
        public virtual decimal GroupKey => Convert.ToDecimal(RestMethod);

        [JsonIgnore]
        public string[] Errors { get; set; }

        /// <summary>
        /// An empty Errors array counts as no error, the same as null.
        /// </summary>
        [JsonIgnore]
        public bool HasError => Errors?.Any() == true;

        /// <summary>
        /// Errors block resending, which lets Publisher's batch loop move past items that failed
        /// with data errors.
        /// </summary>
        protected virtual bool CanSend => !IsSent && !IsBlocked && !HasError;

        protected virtual RestMethod DefaultRestMethod => RestMethod.None;

        protected virtual RestMethod IsNewRestMethod => RestMethod.Post;
        protected virtual RestMethod IsChangedRestMethod => RestMethod.Put;
        protected virtual RestMethod IsDeletedRestMethod => RestMethod.Delete;

        [JsonIgnore]
        public ISubmissionList<ISubmissionItem> Submission { get; set; }

        [JsonIgnore]
        public virtual string TypeAKA => GetType().Name;

        /// <summary>
        /// Deletion takes precedence over new, and new over changed. An unchanged item that is
        /// neither deleted nor new gets DefaultRestMethod, None, and so is never pending.
        /// </summary>
        private RestMethod GetRestMethod()
        {
            if (IsDeleted) return IsDeletedRestMethod;
            if (IsNew) return IsNewRestMethod;
            return IsChanged ? IsChangedRestMethod : DefaultRestMethod;
        }
    }
}
