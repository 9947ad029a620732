/*
 * Wraps an email address as a COM-visible object that converts implicitly to and from string, so a
 * string can be assigned wherever an Email is expected.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

  using Newtonsoft.Json;

  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("D66BE500-03F9-41A3-BBBB-4339B45E9889")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Email : IEmail
  {
    #region Constructors

    public Email() { }

    public Email(string emailAddress) => EmailAddress = emailAddress;

    #endregion

    /// <summary>
    /// The property is serialised through JsonNullConverter with an empty-string argument.
    /// </summary>
    [JsonConverter(typeof(JsonNullConverter<string>), "")]
    public string EmailAddress { get; set; }

    #region Conversion Operators

    /// <summary>
    /// Each conversion creates a new Email, so it never shares an existing instance.
    /// </summary>
    public static implicit operator Email(string value) => new Email { EmailAddress = value };

    /// <summary>
    /// A null Email converts to a null string instead of throwing.
    /// </summary>
    public static implicit operator string(Email value) => value?.EmailAddress;

    #endregion
  }
}
