/*
 * A COM-visible employer record that is sent through Employers. It is new until the server assigns
 * an EmployerUID, and CopyFrom takes selected fields from another instance. It also owns the
 * address, email and phone objects passed to the server.
 */
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
  using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;
  using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

  using Newtonsoft.Json;

  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("B8E8D4EB-DF89-4B08-B859-D0EA1B12DEA4")]
  [ClassInterface(ClassInterfaceType.None)]
  public class Employer : MEPWSubmissionItem, IEmployer
  {
    #region Constructors

    /// <summary>
    /// IsChanged is reset after the nested objects are created, so a new employer starts out
    /// unchanged.
    /// </summary>
    public Employer()
    {
      Address = new Address();
      Email = new Email();
      Phone = new Phone();
      IsChanged = false;
    }

    #endregion

    [JsonConverter(typeof(JsonNullConverter<string>), "")]
    public string EmployerUID { get; set; }

    [JsonConverter(typeof(JsonNullConverter<string>), "")]
    public string BureauUID { get; set; }

    public bool Blacklisted { get; set; }

    public bool Anonymised { get; set; }

    /// <summary>
    /// Hidden from COM but still serialised and copied by CopyFrom.
    /// </summary>
    [ComVisible(false)]
    public bool EPayslips { get; set; }

    public bool Standalone { get; set; }

    public bool PrivatePayroll { get; set; }

    public int DataID { get; set; }

    public string Name { get; set; }

    public string LicenceName { get; set; }

    public string KeyCode { get; set; }

    public string TaxDist { get; set; }

    public string TaxDistCode { get; set; }

    public string TaxRef { get; set; }

    public Address Address { get; set; }

    public Email Email { get; set; }

    public Phone Phone { get; set; }

    /// <summary>
    /// Reported under the alternative type name "Company".
    /// </summary>
    public override string TypeAKA => "Company";

    /// <summary>
    /// Properly flag if employer has UserUID
    /// </summary>
    [JsonIgnore]
    public override bool IsNew => string.IsNullOrEmpty(EmployerUID);

    /// <summary>
    /// Copies only UID, Address, Anonymised, Blacklisted, BureauUID, DataID, Email and EPayslips.
    /// Name, Phone and the tax fields keep their old values. Address and Email are shared by
    /// reference, so later changes made through either employer show in both.
    /// </summary>
    public Employer CopyFrom(Employer newEmployer)
    {
      this.EmployerUID = newEmployer.EmployerUID;
      this.Address = newEmployer.Address;
      this.Anonymised = newEmployer.Anonymised;
      this.Blacklisted = newEmployer.Blacklisted;
      this.BureauUID = newEmployer.BureauUID;
      this.DataID = newEmployer.DataID;
      this.Email = newEmployer.Email;
      this.EPayslips = newEmployer.EPayslips;
      return this;
    }
    /// <summary>
    /// IEmployer doesn't realise base.HasError, mucking about with the name will confuse others
    /// </summary>
    bool IEmployer.HasError => HasError;
  }
}
