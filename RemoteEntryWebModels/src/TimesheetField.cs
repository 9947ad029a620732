namespace RemoteEntryWebModels
{
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel.DataAnnotations;
  using System.Web.Mvc;
  using Newtonsoft.Json;

  /// <summary>
  /// Timesheet field object.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ComVisible(true)]
  [GuidAttribute("C55CC87E-837F-4110-85BA-8E224053DB1D")]
  public class TimesheetField : ChangeTrackingBase, ITimesheetField, ICloneable
  {
    #region Properties

    /// <summary>
    /// Gets or sets the column alias.
    /// </summary>
    /// <value>The column alias.</value>
    public string ColumnAlias { get; set; }

    /// <summary>
    /// Gets or sets the pfid.
    /// </summary>
    /// <value>The pfid.</value>
    public long PFID { get; set; }

    /// <summary>
    /// VB6 callers pass the id as a string; it is read back through ToString, so 42 gives "42".
    /// </summary>
    public string PFID_VB6
    {
      get
      {
        return this.PFID.ToString();
      }

      set
      {
        // A value that does not parse, such as "abc", an empty string or a number beyond the long
        // range, leaves PFID unchanged rather than throwing.
        var newVal = (long)0;
        if (Int64.TryParse(value, out newVal))
        {
          this.PFID = newVal;
        }
      }
    }

    /// <summary>
    /// Gets or sets the default value.
    /// </summary>
    /// <value>The default value.</value>
    public double DefaultValue { get; set; }

    /// <summary>
    /// Gets or sets the display no.
    /// </summary>
    /// <value>The display no.</value>
    public int DisplayNo { get; set; }

    /// <summary>
    /// Gets or sets the factor id.
    /// </summary>
    /// <value>The factor id.</value>
    public int FactorId { get; set; }

    /// <summary>
    /// Gets or sets the product ID.
    /// </summary>
    /// <value>The product ID.</value>
    public int ProductID { get; set; }

    /// <summary>
    /// Gets or sets the max value.
    /// </summary>
    /// <value>The max value.</value>
    public double MaxValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [overwrite].
    /// </summary>
    /// <value><c>true</c> if [overwrite]; otherwise, <c>false</c>.</value>
    public bool Overwrite { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public ElementType Type { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [fixed rate].
    /// </summary>
    /// <value><c>true</c> if [fixed rate]; otherwise, <c>false</c>.</value>
    public bool FixedRate { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="TimesheetField"/> is visible.
    /// </summary>
    /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
    public bool Visible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="TimesheetField"/> is readonly.
    /// </summary>
    /// <value><c>true</c> if readonly; otherwise, <c>false</c>.</value>
    public bool ReadOnly { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show hours].
    /// </summary>
    /// <value><c>true</c> if [show hours]; otherwise, <c>false</c>.</value>
    public bool ShowHours { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show rate].
    /// </summary>
    /// <value><c>true</c> if [show rate]; otherwise, <c>false</c>.</value>
    public bool ShowRate { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="TimesheetField"/> can have std.
    /// </summary>
    /// <value><c>true</c> if [can have std]; otherwise, <c>false</c>.</value>
    public bool CanHaveStd { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance can have variable rate.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance can have variable rate; otherwise, <c>false</c>.
    /// </value>
    public bool CanHaveVariableRate { get; set; }

    /// <summary>
    /// Null means "not set", which the VB6 accessors below report as false.
    /// </summary>
    private bool? isPayment;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is payment.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is payment; otherwise, <c>false</c>.
    /// </value>
    [ComVisible(false)]
    public bool? IsPayment
    {
      // Reads the backing field directly, so unlike the _VB6 accessor it does not call
      // SetNullAccessor.
      get { return this.isPayment; }
      // SetField goes through ChangeTrackingBase, so this assignment is tracked; the
      // SetIsPayment_VB6 method below bypasses it.
      set { this.SetField(ref this.isPayment, value, "IsPayment"); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is payment.
    /// </summary>
    /// <value><c>true</c> if this instance is payment; otherwise, <c>false</c>.</value>
    [JsonIgnore]
    public bool IsPayment_VB6
    {
      get
      {
        // SetNullAccessor is called before the null check, so it still runs when the value is
        // null; a null value reaches COM as false.
        this.SetNullAccessor(this.isPayment); return this.isPayment == null ? false : (bool)this.isPayment;
      }
    }

    /// <summary>
    /// Sets the is payment value via the VB6 code.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetIsPayment_VB6(bool value)
    {
      // Writes the field directly without SetField, so a change made from VB6 is not recorded by
      // the change tracking.
      this.isPayment = value;
    }

    private bool? isBenefit;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is benefit.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is benefit; otherwise, <c>false</c>.
    /// </value>
    [ComVisible(false)]
    public bool? IsBenefit
    {
      get { return this.isBenefit; }
      set { this.SetField(ref this.isBenefit, value, "IsBenefit"); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is benefit.
    /// </summary>
    /// <value><c>true</c> if this instance is benefit; otherwise, <c>false</c>.</value>
    [JsonIgnore]
    public bool IsBenefit_VB6
    {
      get
      {
        // A null value reaches COM as false, the same as an explicit false.
        this.SetNullAccessor(this.isBenefit); return this.isBenefit == null ? false : (bool)this.isBenefit;
      }
    }

    /// <summary>
    /// Sets the is benefit value via the VB6 code.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetIsBenefit_VB6(bool value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.isBenefit = value;
    }

    private bool? benefitIsPercentageBased;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is benefit percentage based.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is benefit percentage based; otherwise, <c>false</c>.
    /// </value>
    [ComVisible(false)]
    public bool? BenefitIsPercentageBased
    {
      get { return this.benefitIsPercentageBased; }
      set { this.SetField(ref this.benefitIsPercentageBased, value, "BenefitIsPercentageBased"); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is benefit percentage based;
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is benefit percentage based; otherwise, <c>false</c>.
    /// </value>
    [JsonIgnore]
    public bool BenefitIsPercentageBased_VB6
    {
      get
      {
        // A null value reaches COM as false.
        this.SetNullAccessor(this.benefitIsPercentageBased); return this.benefitIsPercentageBased == null ? false : (bool)this.benefitIsPercentageBased;
      }
    }

    /// <summary>
    /// Sets the benefit is percentage based value via the VB6 code.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetBenefitIsPercentageBased_VB6(bool value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.benefitIsPercentageBased = value;
    }

    private BenefitTypes? benefitType;
    /// <summary>
    /// Gets or sets the type of the benefit.
    /// </summary>
    /// <value>The type of the benefit.</value>
    [ComVisible(false)]
    public BenefitTypes? BenefitType
    {
      get { return this.benefitType; }
      set { this.SetField(ref this.benefitType, value, "BenefitType"); }
    }

    /// <summary>
    /// Gets the type of the benefit.
    /// </summary>
    /// <value>The type of the benefit.</value>
    [JsonIgnore]
    public BenefitTypes BenefitType_VB6
    {
      get
      {
        // A null value reaches COM as BenefitTypes.None, which cannot be told apart from an
        // explicit None.
        this.SetNullAccessor(this.benefitType); return this.benefitType == null ? BenefitTypes.None : (BenefitTypes)this.benefitType;
      }
    }

    /// <summary>
    /// Sets the type of the benefit via the VB6 code.
    /// </summary>
    /// <param name="value">The benefit type.</param>
    public void SetBenefitType(BenefitTypes value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.benefitType = value;
    }

    /// <summary>
    /// Gets or sets the HR order.
    /// </summary>
    /// <value>The HR order.</value>
    public int HROrder { get; set; }  
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="TimesheetField"/> class.
    /// </summary>
    public TimesheetField()
    {
    }

    #endregion Constructors

    #region Public methods

    /// <summary>
    /// Gets the unique identifier key. 
    /// </summary>
    /// <value>The unique identifier key.</value>
    public string UniqueIdentifierKey
    {
      get
      {
        // A separator keeps the factor and product ids apart, so factor 1 with product 23 and
        // factor 12 with product 3 give different keys.
        return this.FactorId.ToString() + "_" + this.ProductID.ToString() +
          this.Type.ToString() + this.ReadOnly.ToString() + this.CanHaveStd.ToString();
      }
    }

    /// <summary>
    /// Gets or sets the rate description.
    /// </summary>
    /// <value>The rate description.</value>
    public string RateDescription { get; set; }
    
    /// <summary>
    /// Gets or sets the factor description.
    /// </summary>
    /// <value>The factor description.</value>
    public string FactorDescription { get; set; }

    /// <summary>
    /// Gets or sets the factor multiplier.
    /// </summary>
    /// <value>The factor multiplier.</value>
    public double FactorMultiplier { get; set; }

    private bool? isPension;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is pension.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is pension; otherwise, <c>false</c>.
    /// </value>
    [ComVisible(false)]
    public bool? IsPension
    {
      get { return this.isPension; }
      set { this.SetField(ref this.isPension, value, "IsPension"); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is pension.
    /// </summary>
    /// <value><c>true</c> if this instance is pension; otherwise, <c>false</c>.</value>
    [JsonIgnore]
    public bool IsPension_VB6
    {
      get
      {
        // A null value reaches COM as false.
        this.SetNullAccessor(this.isPension); return this.isPension == null ? false : (bool)this.isPension;
      }
    }

    /// <summary>
    /// Sets the is pension value via the VB6 code.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetIsPension_VB6(bool value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.isPension = value;
    }

    private bool? pensionIsPercentageBased;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is pension percentage based.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is pension percentage based; otherwise, <c>false</c>.
    /// </value>
    [ComVisible(false)]
    public bool? PensionIsPercentageBased
    {
      get { return this.pensionIsPercentageBased; }
      set { this.SetField(ref this.pensionIsPercentageBased, value, "PensionIsPercentageBased"); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is pension percentage based.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is pension percentage based; otherwise, <c>false</c>.
    /// </value>
    [JsonIgnore]
    public bool PensionIsPercentageBased_VB6
    {
      get
      {
        // A null value reaches COM as false.
        this.SetNullAccessor(this.pensionIsPercentageBased); return this.pensionIsPercentageBased == null ? false : (bool)this.pensionIsPercentageBased;
      }
    }

    /// <summary>
    /// Sets the pension is percentage based value via the VB6 code.
    /// </summary>
    /// <param name="value">if set to <c>true</c> [value].</param>
    public void SetPensionIsPercentageBased_VB6(bool value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.pensionIsPercentageBased = value;
    }
    /// <summary>
    /// Unlike the other nullable flags, this property has no ComVisible(false), so it is exposed to
    /// COM as well.
    /// </summary>
    private PensionContributionType? pensionContributionType;
    /// <summary>
    /// Gets or sets the type of the pension contribution.
    /// </summary>
    /// <value>The type of the pension contribution.</value>
    public PensionContributionType? PensionContributionType
    {
      get { return this.pensionContributionType; }
      set { this.SetField(ref this.pensionContributionType, value, "PensionContributionType"); }
    }

    /// <summary>
    /// Gets the type of the pension contribution.
    /// </summary>
    /// <value>The type of the pension contribution.</value>
    [JsonIgnore]
    public PensionContributionType PensionContributionType_VB6
    {
      get
      {
        // A null value reaches COM as PensionContributionType.Unknown.
        this.SetNullAccessor(this.pensionContributionType); return this.pensionContributionType == null ? RemoteEntryWebModels.PensionContributionType.Unknown : (PensionContributionType)this.pensionContributionType;
      }
    }

    /// <summary>
    /// Sets the type of the pension contribution via the VB6 code.
    /// </summary>
    /// <param name="value">The pension contribution type.</param>
    public void SetPensionContributionType_VB6(PensionContributionType value)
    {
      // Bypasses SetField, so this change is not tracked.
      this.pensionContributionType = value;
    }

    private string pensionFundName;
    public string PensionFundName
    {
      get
      {
        // This getter is also used for JSON serialisation, so SetNullAccessor runs during
        // serialisation as well.
        this.SetNullAccessor(this.pensionFundName); return this.pensionFundName;
      }

      set
      {
        this.SetField(ref this.pensionFundName, value, "PensionFundName");
      }
    }

    private string pensionFundId;
    public string PensionFundId
    {
      get
      {
        // SetNullAccessor runs on every read, including reads made during serialisation.
        this.SetNullAccessor(this.pensionFundId); return this.pensionFundId;
      }

      set
      {
        this.SetField(ref this.pensionFundId, value, "PensionFundId");
      }
    }

    /// <summary>
    /// Provides a String representation of the Timesheet Field.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // If it's a pay elelment and doesn't have an alias (i.e. it's user defined), use the rate name + factorname as the display name
      if (this.Type == ElementType.Hours && String.IsNullOrWhiteSpace(this.ColumnAlias))
      {
        // If either description is null it becomes an empty string, giving for example " -
        // Overtime".
        return this.RateDescription + " - " + this.FactorDescription;
      }
      // Return the field alias,
      // there are some field types such as signoff that don't have a rate name or factor name.
      return this.ColumnAlias;
    }  
    #endregion Public methods

    #region Private Methods
    /// <summary>
    /// This is a shallow copy, so the clone shares its strings and any state held by
    /// ChangeTrackingBase with the original.
    /// </summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
    #endregion Private Methods

    #region VB6 support

    /// <summary>
    /// Initializes a new instance of the <see cref="TimesheetField" /> class.
    /// </summary>
    /// <remarks>
    /// Only partial support for VB6.
    /// </remarks>
    /// <param name="alias">The alias.</param>
    /// <param name="canHaveStd">if set to <c>true</c> [can have standard].</param>
    /// <param name="elementType">The element type.</param>
    /// <param name="factorID">The factor ID.</param>
    /// <param name="fixedRate">if set to <c>true</c> [fixed rate].</param>
    /// <param name="pFID">The p FID.</param>
    /// <param name="productID">The product ID.</param>
    /// <param name="readOnly">if set to <c>true</c> [read only].</param>
    /// <param name="visibleByDefault">if set to <c>true</c> [visible by default].</param>
    public TimesheetField(string alias, bool canHaveStd, int elementType, int factorID, bool fixedRate, string pFID, int productID, bool readOnly, bool visibleByDefault)
    {
      this.ColumnAlias = alias;
      this.CanHaveStd = canHaveStd;
      this.Type = (ElementType)elementType;
      this.FactorId = factorID;
      this.FixedRate = fixedRate;
      // Goes through the string setter, so an id that does not parse leaves PFID at 0.
      this.PFID_VB6 = pFID;
      this.ProductID = productID;
      this.ReadOnly = readOnly;
      this.Visible = visibleByDefault;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TimesheetField" /> class.
    /// </summary>
    /// <param name="alias">The alias.</param>
    /// <param name="elementType">The element type.</param>
    /// <param name="showHours">if set to <c>true</c> [show hours].</param>
    /// <param name="showRate">if set to <c>true</c> [show rate].</param>
    /// <param name="maxValue">The max value.</param>
    /// <param name="displayNo">The display no.</param>
    /// <param name="pfid">The pfid.</param>
    public TimesheetField(string alias, int elementType, bool showHours, bool showRate, double maxValue, int displayNo, long pfid)
    {
      // Fields that are not passed, such as FactorId and Visible, keep their default values of 0
      // and false.
      this.ShowHours = showHours;
      this.ShowRate = showRate;
      this.ColumnAlias = alias;
      this.Type = (ElementType)elementType;
      this.MaxValue = maxValue;
      this.DisplayNo = displayNo;
      this.PFID = pfid;
    }

    #endregion VB6 support
  }
}
