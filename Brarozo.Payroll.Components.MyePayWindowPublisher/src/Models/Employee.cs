/*
 * A COM-visible employee record submitted as one item of an Employees batch. It always owns its
 * nested address, user, employment, phone and email objects. Whether it counts as new depends only
 * on having a UserUID, which the server gives back after a successful post.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore;
  using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

  using Newtonsoft.Json;

  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("E1A7EFC7-0705-44BD-AB2D-AD2E785B6D8C")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Employee : MEPWSubmissionItem, IMEPWChange, ISubmissionItem, IEmployee
  {
    /// <summary>
    /// The nested objects are created here and their properties have no setter, so they are never
    /// null and are never replaced.
    /// </summary>
    public Employee()
    {
      Address = new Address();
      UserDetails = new UserDetails();
      EmployeeDetails = new EmployeeDetails();
      Phone = new Phone();
      Email = new Email();
    }

    [JsonConverter(typeof(JsonNullConverter<string>), "")]
    public string UserUID { get; set; }

    /// <summary>
    /// Serialised under the JSON name "ihrid".
    /// </summary>
    [JsonConverter(typeof(JsonNullConverter<int>))]
    [JsonProperty("ihrid")]
    public int JalviFenId { get; set; }

    public Address Address { get; }

    public UserDetails UserDetails { get; }

    public EmployeeDetails EmployeeDetails { get; }

    public Phone Phone { get; }

    public Email Email { get; }
    /// <summary>
    /// Properly flag if employee has UserUID
    /// </summary>
    [JsonIgnore]
    public override bool IsNew => string.IsNullOrEmpty(this.UserUID);

    /// <summary>
    /// Explicit implementation so COM callers reach the inherited HasError through IEmployee.
    /// </summary>
    bool IEmployee.HasError => HasError;
  }
}
