using System.Linq;
using Newtonsoft.Json;
namespace Brarozo.Payroll.Components.PublisherCore
{
#pragma warning disable EC122
#pragma warning disable EC094 // Marks a type with a written description.

    /// <summary>
    /// Defines the base type for submission items.
    /// </summary>
    /// <seealso cref="Brarozo.Payroll.Components.PublisherCore.Disposable" />
	public class SubmissionItem : Disposable, ISubmissionItem
	{
		/// <summary>
		/// Starts true, so a fresh item counts as changed and stays pending until something sets it
		/// false.
		/// </summary>
		private bool _isChanged = true;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is changed.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is changed; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public virtual bool IsChanged
		{
			get
			{
				return _isChanged;
			}
			set
			{
				_isChanged = value;
			}
		}
		#region Interface
		/// <summary>
		/// Gets a value indicating whether this instance is new.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is new; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public virtual bool IsNew
		{
			get
			{
				// Always true in this type, so here IsChanged never affects IsPending and GroupKey
				// is always 1; subclasses may override it.
				return true;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sent.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is sent; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public bool IsSent
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is blocked.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is blocked; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public bool IsBlocked
		{
			get; set;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is pending.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is pending; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public virtual bool IsPending
		{
			get
			{
				// Pending means not blocked, not sent, new or changed, and without errors; a null
				// or empty Errors array counts as no errors.
				return !IsBlocked && !IsSent && (IsNew || IsChanged) && !(Errors?.Any() ?? false);
			}
		}

		/// <summary>
		/// Gets the group key.
		/// </summary>
		/// <value>
		/// The group key.
		/// </value>
		[JsonIgnore]
		public virtual decimal GroupKey
		{
			get
			{
				// New items get 1 and all others 0.
				return (IsNew ? 1 : 0);
			}
		}

		/// <summary>
		/// Gets or sets the errors that are associated with this instance.
		/// </summary>
		/// <value>
		/// The errors.
		/// </value>
		[JsonIgnore]
		public string[] Errors { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance has error.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance has error; otherwise, <c>false</c>.
		/// </value>
		[JsonIgnore]
		public bool HasError => (Errors?.Length ?? 0) != 0;

		#endregion
		public ISubmissionList<ISubmissionItem> Submission { get; set; }

		/// <summary>
		/// Defaults to the runtime class name; subclasses may override it to report another name.
		/// </summary>
		public virtual string TypeAKA => GetType().Name;

#pragma warning restore EC094 // Marks a type with a written description.
#pragma warning restore EC122
	}
}
