/*
 * Describes one payroll timesheet column: its identifiers, display flags, limits, and its payment,
 * benefit and pension settings. Nullable settings live in private fields that are written through
 * SetField from ChangeTrackingBase. Each nullable setting has a non-nullable _VB6 twin. The twin
 * hands the raw value to SetNullAccessor and then substitutes a default, so COM callers always
 * receive a plain value. PFID_VB6 lets callers pass the long PFID as text. The two constructors
 * fill different subsets of the columns, and anything not passed stays at its type default.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.InteropServices;


namespace RemoteEntryWebModels
{
    /// <summary>
    /// Reward Payroll Timesheet Field
    /// </summary>
    [ComVisible(true)]
    [Guid("85B0DC7E-B67F-4842-A7AB-4E7F09AE981F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRTimesheetField : ChangeTrackingBase, IHRTimesheetField, ICloneable
    {

        public string ColumnAlias { get; set; }

        public long PFID { get; set; }
        /// <summary>
        /// The getter returns PFID as text. The setter parses with long.TryParse and writes PFID
        /// only when parsing succeeds. So "42" sets 42, while null, "4x" or a number beyond the
        /// range of long leaves PFID as it was.
        /// </summary>
        public string PFID_VB6 { get { return this.PFID.ToString(); } set { long longValue = 0; if (long.TryParse(value, out longValue)) this.PFID = longValue; } }

        public double DefaultValue { get; set; }

        public int DisplayNo { get; set; }
        public int FactorId { get; set; }
        public int ProductID { get; set; }
        public double MaxValue { get; set; }

        public bool Overwrite { get; set; }
        public ElementType Type { get; set; }

        public bool FixedRate { get; set; }
        public bool Visible { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowHours { get; set; }
        public bool ShowRate { get; set; }
        public bool CanHaveStd { get; set; }
        public bool CanHaveVariableRate { get; set; }

        private bool? isPayment;

        /// <summary>
        /// Hidden from COM, so COM code reads IsPayment_VB6 instead and writes through
        /// SetIsPayment_VB6.
        /// </summary>
        [ComVisible(false)]
        public bool? IsPayment
        {
            get
            {
                return isPayment;
            }
            set
            {
                SetField(ref isPayment, value, "IsPayment");
            }
        }

        [JsonIgnore]
        public bool IsPayment_VB6
        {
            // The raw nullable value reaches SetNullAccessor before null is turned into false,
            // because the returned bool alone cannot distinguish an unset flag from a false one.
            get { SetNullAccessor(isPayment); return this.isPayment ?? false; }
        }

        /// <summary>
        /// Assigns the backing field directly rather than through SetField.
        /// </summary>
        public void SetIsPayment_VB6(bool value) { isPayment = value; }

        private bool? isBenefit;

        [ComVisible(false)]
        public bool? IsBenefit
        {
            get
            {
                return isBenefit;
            }
            set
            {
                SetField(ref isBenefit, value, "IsBenefit");
            }
        }

        [JsonIgnore]
        public bool IsBenefit_VB6
        {
            get { SetNullAccessor(isBenefit); return this.isBenefit ?? false; }
        }

        public void SetIsBenefit_VB6(bool value) { isBenefit = value; }

        private bool? benefitIsPercentageBased;

        [ComVisible(false)]
        public bool? BenefitIsPercentageBased
        {
            get
            {
                return benefitIsPercentageBased;
            }
            set
            {
                SetField(ref benefitIsPercentageBased, value, "BenefitIsPercentageBased");
            }
        }

        [JsonIgnore]
        public bool BenefitIsPercentageBased_VB6
        {
            get { SetNullAccessor(benefitIsPercentageBased); return this.benefitIsPercentageBased ?? false; }
        }

        private BenefitTypes? benefitType;

        [ComVisible(false)]
        public BenefitTypes? BenefitType
        {
            get
            {
                return benefitType;
            }
            set
            {
                SetField(ref benefitType, value, "BenefitType");
            }
        }

        [JsonIgnore]
        public BenefitTypes BenefitType_VB6
        {
            get
            {
                // A null benefit type comes back as BenefitTypes.None, after SetNullAccessor has
                // seen the null.
                SetNullAccessor(benefitType); return this.benefitType ?? BenefitTypes.None;
            }
        }

        public int HROrder { get; set; }

        public HRTimesheetField()
        {
        }

        private bool? isPension;

        [ComVisible(false)]
        public bool? IsPension
        {
            get
            {
                return isPension;
            }
            set
            {
                SetField(ref isPension, value, "IsPension");
            }
        }

        [JsonIgnore]
        public bool IsPension_VB6
        {
            get { SetNullAccessor(isPension); return this.isPension ?? false; }
        }

        public void SetIsPension_VB6(bool value) { isPension = value; }

        private bool? pensionIsPercentageBased;
        
        [ComVisible(false)]
        public bool? PensionIsPercentageBased
        {
            get {
                return pensionIsPercentageBased;
            }
            set
            {
                SetField(ref pensionIsPercentageBased, value, "PensionIsPercentageBased");
            }
        }

        [JsonIgnore]
        public bool PensionIsPercentageBased_VB6
        {
            get { SetNullAccessor(pensionIsPercentageBased); return this.pensionIsPercentageBased ?? false; }
        }

        public void SetPensionIsPercentageBased_VB6(bool value) { pensionIsPercentageBased = value; }

        private PensionContributionType? pensionContributionType;

        public PensionContributionType? PensionContributionType
        {
            get
            {
                return pensionContributionType;
            }
            set
            {
                SetField(ref pensionContributionType, value, "PensionContributionType");
            }
        }

        [JsonIgnore]
        public PensionContributionType PensionContributionType_VB6
        {
            get
            {
                // A null contribution type comes back as PensionContributionType.Unknown.
                SetNullAccessor(pensionContributionType); return this.pensionContributionType
                    ?? RemoteEntryWebModels.PensionContributionType.Unknown;
            }
        }

        public void SetPensionContributionType_VB6(PensionContributionType value)
        {
            pensionContributionType = value;
        }

        private string pensionFundName;

        public string PensionFundName
        {
            get {
                // Unlike the flag accessors, this returns the string as is, so it can be null.
                // SetNullAccessor sees the value first.
                SetNullAccessor(pensionFundName);
                return pensionFundName;
            }
            set
            {
                SetField(ref pensionFundName, value, "PensionFundName");
            }
        }

        private string pensionFundId;

        public string PensionFundId {
            get {
                SetNullAccessor(pensionFundId);
                return pensionFundId;
            }
            set {
                SetField(ref pensionFundId, value, "PensionFundId");
            }
        }

        public string UniqueIdentifierKey
        {
            // Concatenates five values with no separator between them. For example, FactorId 5,
            // ProductID 12, Type Hours, ReadOnly false and CanHaveStd true gives
            // "512HoursFalseTrue".
            get { return this.FactorId.ToString() + this.ProductID.ToString() + this.Type.ToString() + this.ReadOnly.ToString() + CanHaveStd.ToString(); }
        }

        public string RateDescription { get; set; }
        public string FactorDescription { get; set; }
        public double FactorMultiplier { get; set; }

        public override string ToString()
        {
            // An Hours column with a null or whitespace alias is labelled from its rate and
            // factor, for example "Rate - Factor". Every other column returns ColumnAlias, which
            // may itself be null.
            if (this.Type == ElementType.Hours && String.IsNullOrWhiteSpace(this.ColumnAlias))
                return this.RateDescription + " - " + this.FactorDescription;
            else
                return this.ColumnAlias;
        }

        public object Clone()
        {
            // Shallow copy: every field, including those declared in the base class, is copied as
            // is, so any reference-typed value is shared between the original and the clone.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// elementType is cast to ElementType with no range check. pFID goes through PFID_VB6, so
        /// text that does not parse leaves PFID at 0. Properties not passed here, such as
        /// ShowHours, MaxValue and the nullable settings, keep their defaults.
        /// </summary>
        public HRTimesheetField(string alias, bool canHaveStd, int elementType, int factorID,
            bool fixedRate, string pFID, int productID, bool readOnly, bool visibleByDefault)
        {
            this.ColumnAlias = alias;
            this.CanHaveStd = canHaveStd;
            this.Type = (ElementType)elementType;
            this.FactorId = factorID;
            this.FixedRate = fixedRate;
            this.PFID_VB6 = pFID;
            this.ProductID = productID;
            this.ReadOnly = readOnly;
            this.Visible = visibleByDefault;
        }

        /// <summary>
        /// Fills the display-oriented values (ShowHours, ShowRate, MaxValue, DisplayNo) and takes
        /// PFID as a number. FactorId, ProductID, CanHaveStd, ReadOnly and Visible stay at their
        /// defaults.
        /// </summary>
        public HRTimesheetField(string alias, int elementType, bool showHours, bool showRate, 
                                double maxValue, int displayNo, long pfid)
        {
            this.ShowHours = showHours;
            this.ShowRate = showRate;
            this.ColumnAlias = alias;
            this.Type = (ElementType)elementType;
            this.MaxValue = maxValue;
            this.DisplayNo = displayNo;
            this.PFID = pfid;
        }

	}


}
