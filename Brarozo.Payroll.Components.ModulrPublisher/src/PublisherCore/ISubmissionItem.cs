using Newtonsoft.Json;
namespace Brarozo.Payroll.Components.PublisherCore
{
	/// <summary>
	/// Defines methods and properties of a submission item.
	/// </summary>
	public interface ISubmissionItem
	{
		/// <summary>
		/// Gets a value indicating whether this instance is new.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is new; otherwise, <c>false</c>.
		/// </value>
		bool IsNew { get; }
		/// <summary>
		/// Gets a value indicating whether this instance is changed.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is changed; otherwise, <c>false</c>.
		/// </value>
		bool IsChanged { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is pending.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is pending; otherwise, <c>false</c>.
		/// </value>
		bool IsPending { get; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sent.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is sent; otherwise, <c>false</c>.
		/// </value>
		bool IsSent { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is blocked.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is blocked; otherwise, <c>false</c>.
		/// </value>
		bool IsBlocked { get; set; }

		/// <summary>
		/// Gets the group key. Used to group by certain conditions which will be 
		/// sent to the client during a submission to the remote service.
		/// </summary>
		/// <value>
		/// The group key.
		/// </value>
		decimal GroupKey { get; }

		/// <summary>
		/// Gets or sets the errors that are associated with this instance.
		/// </summary>
		/// <value>
		/// The errors.
		/// </value>
		string[] Errors { get; set; }

		/// <summary>
		/// Gets the type aka.
		/// </summary>
		/// <value>
		/// The type aka.
		/// </value>
		string TypeAKA { get; }
	}
}
