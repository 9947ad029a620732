/*
 * Describes an error or warning row with its period, details and resolution, handed to the query
 * builders as field and value arrays whose entries line up by index, with ID leading both only
 * when IncludeID is true.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Error or warning raised for a company and period, and its resolution.
    /// </summary>
    public class ErrorWarning : BaseModel
    {
        /// <summary>
        /// Nullable keys go into the value array as null when unset, unlike TaxYear and PayPeriod,
        /// which are plain ints and write 0.
        /// </summary>
        public int? ParentID { get; set; }
        public int? CompanyID { get; set; }
        public bool IsError { get; set; }
        public DateTime RaisedOn { get; set; }
        public int TaxYear { get; set; }
        public string PayFrequency { get; set; }
        public int PayPeriod { get; set; }
        public string Details { get; set; }
        public string Employee { get; set; }
        public bool IsResolved { get; set; }
        public string ResolvedBy { get; set; }
        /// <summary>
        /// Nullable; nothing here keeps it in step with IsResolved or ResolvedBy, which are set
        /// separately.
        /// </summary>
        public DateTime? ResolvedOn { get; set; }
        public int? RunBatchID { get; set; }
        public string Activity { get; set; }
        public string RaisedBy { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            // RunBatchID's field name is spelt RunBatchId; pairing is by position, fourteenth with
            // ID and thirteenth without, so case does not decide which value it gets.
            if (IncludeID)
                return new string[] { "ID", "ParentID", "CompanyID", "IsError", "RaisedOn", "TaxYear", "PayFrequency", "PayPeriod", "Details", "Employee", "IsResolved", "ResolvedBy", "ResolvedOn", "RunBatchId", "Activity", "RaisedBy" };
            else
                return new string[] { "ParentID", "CompanyID", "IsError", "RaisedOn", "TaxYear", "PayFrequency", "PayPeriod", "Details", "Employee", "IsResolved", "ResolvedBy", "ResolvedOn", "RunBatchId", "Activity", "RaisedBy" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, ParentID, CompanyID, IsError, RaisedOn, TaxYear, PayFrequency, PayPeriod, Details, Employee, IsResolved, ResolvedBy, ResolvedOn, RunBatchID, Activity, RaisedBy };
            else
                return new object[] { ParentID, CompanyID, IsError, RaisedOn, TaxYear, PayFrequency, PayPeriod, Details, Employee, IsResolved, ResolvedBy, ResolvedOn, RunBatchID, Activity, RaisedBy };
        }
    }
}
