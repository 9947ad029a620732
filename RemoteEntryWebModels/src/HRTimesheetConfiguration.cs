/*
 * Holds the settings of one HR timesheet configuration: grouping and sort order, pay frequency,
 * display flags, reminder settings and an ordered list of timesheet fields. The class is exposed
 * to COM. Alongside each nullable or generic property it offers a `_VB6` member that gives a
 * string, non-nullable or `ArrayList` form of the same data. `AddField` builds the field list
 * lazily. `SetPayFreq` turns a one-character pay frequency code into the `PayFrequency` value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// The fixed Guid keeps the COM identity of the class stable across builds. `AutoDual` makes
    /// COM generate a dual interface from the public members, so adding or reordering public
    /// members changes that interface.
    /// </summary>
    [Guid("3AE767B4-D122-453C-875C-84925CFE560F")] // These GUIDs can be generated with GUIDGEN.exe
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisibleAttribute(true)]
    public class HRTimesheetConfiguration
    {
        /// <summary>
        /// Written only by `SetNullAccessor`. It records whether the nullable value read last by a
        /// `_VB6` getter was null.
        /// </summary>
        private bool _notifyingObjectIsNull;

        [Display(Name = "Grouping")]
        public EmployeeGrouping EmployeeGroupOrder { get; set; }

        [Display(Name = "Sort Order")]
        public EmployeeSortOrder EmployeeSortOrder { get; set; }

        public long TID { get; set; }

        /// <summary>
        /// String view of `TID`. Reading it formats the number, for example 42 gives "42". Writing
        /// it parses the text back into `TID`.
        /// </summary>
        public string TID_VB6
        {
            get
            {
                return TID.ToString();
            }
            set
            {
                long temp; 
                // Text that does not parse as a long, such as "abc", null or a number beyond the
                // long range, leaves `TID` unchanged and throws nothing.
                if(long.TryParse(value, out temp)){
                    TID = temp;
                }
               
            }
        }

        public TimesheetConfigurationType ConfigurationType { get; set; }

        [Display(Name = "Pay Frequency")]
        public PayFrequency PayFrequency { get; set; }

        [Display(Name = "Display Sub Totals")]
        public bool DisplaySubTotals { get; set; }

        [Display(Name = "Enter Change Date")]
        public bool DisplayEnterChangeDate { get; set; }

        /// <summary>
        /// Null means the value is not set. `DaysBeforeDue_VB6` turns null into 0 for callers that
        /// cannot take a nullable int.
        /// </summary>
        public int? daysBeforeDue { get; set; }

        public int DaysBeforeDue_VB6
        {
            get
            {
                // The null flag is set before the value is returned. A caller that sees 0 can then
                // tell an unset value from a stored 0.
                this.SetNullAccessor(this.daysBeforeDue);
                return this.daysBeforeDue == null ? 0 : this.daysBeforeDue.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Null means not set. `EmailReminders_VB6` reads null as false.
        /// </summary>
        public bool? emailReminders { get; set; }

        public bool EmailReminders_VB6
        {
            get
            {
                this.SetNullAccessor(this.emailReminders);
                return this.emailReminders == null ? false : this.emailReminders.GetValueOrDefault();
            } 
        }
        /// <summary>
        /// For a `Nullable&lt;T&gt;` argument with no value, `field == null` is true. So after
        /// `SetNullAccessor(daysBeforeDue)` with an unset value, the flag is true.
        /// </summary>
        protected void SetNullAccessor<T>(T field)
        {
            this._notifyingObjectIsNull = field == null;
        }

        public List<HRTimesheetField> TimesheetFields { get; set; }

        /// <summary>
        /// Left out of JSON so that the fields are serialized once, through `TimesheetFields`.
        /// </summary>
        [JsonIgnore]
        public ArrayList TimesheetFields_VB6
        {
            get
            {
                if (TimesheetFields == null)
                {
                    return null;
                }
                // Each read returns a new `ArrayList` copied from the list. Adding to or removing
                // from the result does not change `TimesheetFields`. A null list gives null, not
                // an empty `ArrayList`.
                return new ArrayList(TimesheetFields);
            }
        }

        public string Name { get; set; }

         /// <summary>
         /// Creates the list on first use, so it can be called on a configuration built with the
         /// empty constructor. Duplicates are not checked.
         /// </summary>
         public void AddField(HRTimesheetField field)
         {
             if (this.TimesheetFields == null)
             {
                 this.TimesheetFields = new List<HRTimesheetField>();
             }

             this.TimesheetFields.Add(field);

         }
        public HRTimesheetConfiguration()
        {
            
        }

        /// <summary>
        /// Maps a one-character code to `PayFrequency`. A null, empty or whitespace code returns
        /// early and changes nothing.
        /// </summary>
        public void SetPayFreq(string payFreq)
        {
            try
            {


                if (string.IsNullOrWhiteSpace(payFreq))
                {
                    return;
                }

                // The match is exact and case-sensitive. "2" gives TwoWeekly, but "w", "WM" or any
                // unknown code falls through and keeps the current `PayFrequency`.
                switch (payFreq)
                {
                    case "W":
                        PayFrequency = PayFrequency.Weekly;
                        break;
                    case "M":
                        PayFrequency = PayFrequency.Monthly;
                        break;
                    case "2":
                        PayFrequency = PayFrequency.TwoWeekly;
                        break;
                    case "4":
                        PayFrequency = PayFrequency.FourWeekly;
                        break;
                    case "Q":
                        PayFrequency = PayFrequency.Quarterly;
                        break;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
