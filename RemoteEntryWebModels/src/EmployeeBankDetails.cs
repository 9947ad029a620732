/*
 * Holds one employee's bank payment details and exposes them to .NET code and to COM clients. Each
 * editable value lives in a private backing field. Its getter calls SetNullAccessor, and its
 * setter hands the new value and the property name to SetField from ChangeTrackingBase. The full
 * constructor writes the backing fields directly, so values loaded that way never pass through
 * SetField. The _VB6 members give COM callers string or non-nullable forms of the nullable values
 * and put a fixed value in place of null. PID and PPID are assigned only by that constructor.
 */
using System;
using System.Runtime.InteropServices;


namespace RemoteEntryWebModels
{
    /// <summary>
    /// AutoDual builds a dual class interface from the public members, so adding, removing or
    /// reordering them changes the layout COM clients bind to.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("A90DE6D3-994A-41B1-A27A-0475DC2096E8")]
    public class EmployeeBankDetails : ChangeTrackingBase
    {
        /// <summary>
        /// Nullable, so an unset method is kept apart from a chosen one until COM reads it through
        /// PaymentMethod_VB6.
        /// </summary>
        private PaymentMethod? paymentMethod;
        private string sortCode;
        private string accountNo;
        private string buildingSocietyRef;
        private string bankName;
        private string bankBranch;
        /// <summary>
        /// Null means no paying account, which PaidFromAccountNo_VB6 reports as -1.
        /// </summary>
        private int? paidFromAccountNo;
        private string bankRef1;
        private string bankRef2;
        private string bankAccountName;

        /// <summary>
        /// With private setters, objects from the parameterless constructor keep PID null and PPID
        /// 0.
        /// </summary>
        public string PID { get; private set; }
        public long PPID { get; private set; }
        /// <summary>
        /// Hidden from COM because Nullable is generic; BDID_VB6 stands in for it.
        /// </summary>
        [ComVisible(false)]
        public long? BDID { get; set; }
        /// <summary>
        /// Null reads as an empty string. The setter stores only text that parses as a long, so
        /// "42" sets 42, "abc" leaves BDID unchanged, and COM can't clear it back to null.
        /// </summary>
        public string BDID_VB6 { get { this.SetNullAccessor(BDID); return BDID == null ? "" : BDID.ToString(); } set { long o; if (long.TryParse(value, out o)) BDID = o; } }
        public long EID { get; set; }
        public PaymentMethod? PaymentMethod { get { this.SetNullAccessor(this.paymentMethod); return this.paymentMethod; } set { this.SetField(ref this.paymentMethod, value, "PaymentMethod"); } }
        /// <summary>
        /// Read-only fallback kept out of JSON. A null method reads as BACS, so a COM caller can't
        /// tell an unset method from BACS.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public PaymentMethod PaymentMethod_VB6 { get { this.SetNullAccessor(this.paymentMethod); return this.paymentMethod ?? RemoteEntryWebModels.PaymentMethod.BACS; } }
        /// <summary>
        /// Assigns through the PaymentMethod property, so a change made through COM is
        /// tracked as one.
        /// </summary>
        public void SetPaymentMethod_VB6(PaymentMethod value) { this.PaymentMethod = value; }

        /// <summary>
        /// The string properties below all follow one pattern: read through SetNullAccessor, write
        /// through SetField with their own name.
        /// </summary>
        public string SortCode { get { this.SetNullAccessor(this.sortCode); return this.sortCode; } set { this.SetField(ref this.sortCode, value, "SortCode"); } }
        public string AccountNo { get { this.SetNullAccessor(this.accountNo); return this.accountNo; } set { this.SetField(ref this.accountNo, value, "AccountNo"); } }
        public string BuildingSocietyRef { get { this.SetNullAccessor(this.buildingSocietyRef); return this.buildingSocietyRef; } set { this.SetField(ref this.buildingSocietyRef, value, "BuildingSocietyRef"); } }
        public string BankName { get { this.SetNullAccessor(this.bankName); return this.bankName; } set { this.SetField(ref this.bankName, value, "BankName"); } }
        public string BankBranch { get { this.SetNullAccessor(this.bankBranch); return this.bankBranch; } set { this.SetField(ref this.bankBranch, value, "BankBranch"); } }
        public int? PaidFromAccountNo { get { this.SetNullAccessor(this.paidFromAccountNo); return this.paidFromAccountNo; } set { this.SetField(ref this.paidFromAccountNo, value, "PaidFromAccountNo"); } }
        /// <summary>
        /// Read-only for COM: null becomes -1, and a stored account number such as 3 reads as 3.
        /// </summary>
        public int PaidFromAccountNo_VB6 { get { this.SetNullAccessor(this.paidFromAccountNo); return this.paidFromAccountNo ?? -1; } }
        public string BankRef1 { get { this.SetNullAccessor(this.bankRef1); return this.bankRef1; } set { this.SetField(ref this.bankRef1, value, "BankRef1"); } }
        public string BankRef2 { get { this.SetNullAccessor(this.bankRef2); return this.bankRef2; } set { this.SetField(ref this.bankRef2, value, "BankRef2"); } }
        public string BankAccountName { get { this.SetNullAccessor(this.bankAccountName); return this.bankAccountName; } set { this.SetField(ref this.bankAccountName, value, "BankAccountName"); } }

        public EmployeeBankDetails() { }

        /// <summary>
        /// Loads a stored record into the backing fields without SetField. bdid is non-nullable, so
        /// this path always gives BDID a value. paymentMethod arrives as an int and is cast to the
        /// enum: 1 becomes (PaymentMethod)1, and C# does not check that the number names a defined
        /// member.
        /// </summary>
        public EmployeeBankDetails(string pid, long ppid, long bdid, long eid, int? paymentMethod, string sortCode, string accountNo, string buildingSocietyRef, string bankName,
                                string bankBranch, int? paidFromAccountNo, string bankRef1, string bankRef2, string bankAccountName)
        {
            this.PID = pid;
            this.PPID = ppid;
            this.BDID = bdid;
            this.EID = eid;

            this.paymentMethod = paymentMethod != null ? (PaymentMethod)paymentMethod : default(PaymentMethod?);
            this.sortCode = sortCode;
            this.accountNo = accountNo;
            this.buildingSocietyRef = buildingSocietyRef;
            this.bankName = bankName;
            this.bankBranch = bankBranch;
            this.paidFromAccountNo = paidFromAccountNo;
            this.bankRef1 = bankRef1;
            this.bankRef2 = bankRef2;
            this.bankAccountName = bankAccountName;
        }
    }
}
