using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("246FBE87-3B81-4E36-8B90-BA9421D8193D")]
#endif
    public class EmployeeBasicDetails : ChangeTrackingBase
    {
        private string forename2;
        [ComVisible(false)]
        private DateTime? dob;
        private string title;
        private string knownas;
        [ComVisible(false)]
        private bool? gender;
        private string addressline1;
        private string addressline2;
        private string addressline3;
        private string addressline4;
        private string postcode;
        private string country;
        private string phonenumber;
        private string email;
        private string maritalstatus;
        private string jobtitle;

        /// <summary>
        /// Payroll ID
        /// </summary>
        public string PID { get; private set; }

        /// <summary>
        /// RemoteEntry Payroll ID
        /// </summary>
        public Int64 PPID { get; private set; }

        /// <summary>
        /// EmployeeBasicDetail ID to differentiate from other staff which have matching Payroll and Employee IDs (different accounts, EID is part of companies without data)
        /// </summary>
        [ComVisible(false)]
        public Int64? EDID { get; set; }

        /// <summary>
        /// EmployeeBasicDetail ID to be VB6-safe (VB6 doesn't support Nullable/Optional object)
        /// Called EDID_VB6 instead of EDID to prevent EIDID being generated in the TLB file (VB6 sees the VB6_ postfix and doesn't let it happen because of the underscore)
        /// </summary>
        public string EDID_VB6 { get { SetNullAccessor(EDID); if (EDID.HasValue) return EDID.ToString(); else return ""; } set { Int64 tmp = 0; if (Int64.TryParse(value, out tmp)) EDID = tmp; } }

        /// <summary>
        /// HR Employee ID
        /// </summary>
        public Int64 EID { get; set; }

        /// <summary>
        /// Forename2 - known as, not always present
        /// </summary>
        public string Forename2
        {
            get { SetNullAccessor(forename2); return forename2; }
            set { SetField(ref forename2, value); }
        }

        /// <summary>
        /// Date of Birth. Nullable (test for it has a value before accessing it)
        /// </summary>
        public DateTime? DoB
        {
            get { SetNullAccessor(dob); return dob; }
            set { SetField(ref dob, value); }
        }
        /// <summary>
        /// Date of Birth - not Nullable (returns DateTime.MinValue if no value set), VB6-safe
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime DoB_VB6
        {
            get { SetNullAccessor(dob); return DoB ?? DateTime.MinValue; }
            set { if (value <= new DateTime(1900, 1, 1)) DoB = null; else DoB = value; }
        }
        /// <summary>
        /// Title - such as Mr, prefix to Forename
        /// </summary>
        public string Title
        {
            get { SetNullAccessor(title); return title; }
            set { SetField(ref title, value); }
        }
        /// <summary>
        /// KnownAs - this pulled out for RemoteEntry as its "preferred name", which different from Title and the Known as (Forename2) in the Payroll system
        /// </summary>
        public string KnownAs
        {
            get { SetNullAccessor(knownas); return knownas; }
            set { SetField(ref knownas, value); }
        }

        /// <summary>
        /// Gender is Nullable, true = Male, otherwise Female, potentially no value set
        /// </summary>
        public bool? Gender
        {
            get { SetNullAccessor(gender); return gender; }
            set { SetField(ref gender, value); }
        }
        /// <summary>
        /// Gender - not Nullable so must be a value - VB6 accessible as Nullable/Optional parameters not supported in VB6
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Gender_VB6 { get { SetNullAccessor(gender); return Gender ?? false; } }
        public void SetGender_VB6(bool value) { Gender = value; }

        /// <summary>
        /// Address Line 1, start of address
        /// </summary>
        public string AddressLine1
        {
            get { SetNullAccessor(addressline1); return addressline1; }
            set { SetField(ref addressline1, value); }
        }
        /// <summary>
        /// Address Line 2 - not always present or required
        /// </summary>
        public string AddressLine2
        {
            get { SetNullAccessor(addressline2); return addressline2; }
            set { SetField(ref addressline2, value); }
        }
        /// <summary>
        /// Address Line 3 - not always present or required
        /// </summary>
        public string AddressLine3
        {
            get { SetNullAccessor(addressline3); return addressline3; }
            set { SetField(ref addressline3, value); }
        }
        /// <summary>
        /// Address Line 4 - not always present or required
        /// </summary>
        public string AddressLine4
        {
            get { SetNullAccessor(addressline4); return addressline4; }
            set { SetField(ref addressline4, value); }
        }
        /// <summary>
        /// Post code - can be blank
        /// </summary>
        public string PostCode
        {
            get { SetNullAccessor(postcode); return postcode; }
            set { SetField(ref postcode, value); }
        }
        /// <summary>
        /// Country, derived from Payroll mapping to Country ID, so can be blank
        /// </summary>
        public string Country
        {
            get { SetNullAccessor(country); return country; }
            set { SetField(ref country, value); }
        }
        /// <summary>
        /// Telephone number, can be blank
        /// </summary>
        public string PhoneNumber
        {
            get { SetNullAccessor(phonenumber); return phonenumber; }
            set { SetField(ref phonenumber, value); }
        }
        /// <summary>
        /// Email address, can be blank if no Email address set in HR
        /// </summary>
        public string Email
        {
            get { SetNullAccessor(email); return email; }
            set { SetField(ref email, value); }
        }
        /// <summary>
        /// Marital Status - not Nullable/Optional in HR but can be blank
        /// </summary>
        public string MaritalStatus
        {
            get { SetNullAccessor(maritalstatus); return maritalstatus; }
            set { SetField(ref maritalstatus, value); }
        }
        /// <summary>
        /// Job Title - not Nullable/Optional in HR but can be blank
        /// </summary>
        public string JobTitle
        {
            get { SetNullAccessor(jobtitle); return jobtitle; }
            set { SetField(ref jobtitle, value); }
        }

        public EmployeeBasicDetails() { }

        public EmployeeBasicDetails(string pid, Int64 ppid, Int64? edid, Int64 eid, string forename2, DateTime? dob, string title, string knownAs, bool? gender,
            string address1, string address2, string address3, string address4, string postCode, string country, string phoneNumber, string email, string maritalStatus, string jobTitle)
        {
            PID = pid;
            PPID = ppid;
            EDID = edid;
            EID = eid;
            this.forename2 = forename2;
            this.dob = dob;
            this.title = title;
            this.knownas = knownAs;
            this.gender = gender;
            this.addressline1 = address1;
            this.addressline2 = address2;
            this.addressline3 = address3;
            this.addressline4 = address4;
            this.postcode = postCode;
            this.country = country;
            this.phonenumber = phoneNumber;
            this.email = email;
            this.maritalstatus = maritalStatus;
            this.jobtitle = jobTitle;
        }
    }
}
