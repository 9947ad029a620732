/*
 * Describes how a timesheet is set up: grouping and sort order, pay frequency, display options,
 * reminder settings and its list of timesheet fields. It does not derive from ChangeTrackingBase;
 * instead it declares its own SetNullAccessor and null flag, which the _VB6 accessors use before
 * turning nullable settings into plain values. AddField adds fields one at a time, and SetPayFreq
 * maps a one-character code onto the PayFrequency enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Collections;
using System.Runtime.InteropServices;


namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [Guid("AE2EE956-10A8-47E3-B54B-C33E9B2162FD")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TimesheetConfiguration
    {
        [Display(Name = "Grouping")]
        public EmployeeGrouping EmployeeGroupOrder { get; set; }

        [Display(Name = "Sort Order")]
        public EmployeeSortOrder EmployeeSortOrder { get; set; }

        public long TID { get; set; }
        /// <summary>
        /// Text bridge for TID. A string that does not parse, or that overflows a long, leaves TID
        /// unchanged.
        /// </summary>
        public string TID_VB6 { get { return this.TID.ToString(); } set { long longValue = 0; if (long.TryParse(value, out longValue)) this.TID = longValue; } }

        public TimesheetConfigurationType ConfigurationType { get; set; }

        [Display(Name = "Pay Frequency")]
        public PayFrequency PayFrequency { get; set; }

        [Display(Name = "Display Sub Totals")]
        public bool DisplaySubTotals { get; set; }

        [Display(Name = "Enter Change Date")]
        public bool DisplayEnterChangeDate { get; set; }

        public int? daysBeforeDue { get; set; }

        /// <summary>
        /// Null comes back as 0, with _notifyingObjectIsNull set to true first.
        /// </summary>
        public int DaysBeforeDue_VB6 {
            get {
                SetNullAccessor(daysBeforeDue);
                return this.daysBeforeDue ?? 0; 
            } 
        }

        public bool? emailReminders { get; set; }

        public bool EmailReminders_VB6
        {
            get
            {
                // Null comes back as false. The flag records whether the setting was actually
                // unset.
                SetNullAccessor(emailReminders);
                return this.emailReminders ?? false;
            }
        }

        /// <summary>
        /// For a nullable argument, field == null holds when it has no value. So a null
        /// daysBeforeDue sets the flag true, and a value of 3 sets it false.
        /// </summary>
        protected void SetNullAccessor<T>(T field)
        {
            _notifyingObjectIsNull = field == null;
        }

        private bool _notifyingObjectIsNull;

		public List<TimesheetField> TimesheetFields { get; set; }

        /// <summary>
        /// Each read gives a new ArrayList, or null when TimesheetFields is null. Adding or
        /// removing items in it does not change TimesheetFields.
        /// </summary>
        [JsonIgnore]
		public ArrayList TimesheetFields_VB6 { get
			{
				if (TimesheetFields == null) return null;
				return new ArrayList(TimesheetFields);
			}
		}

        
        public string Name { get; set; }

        public void AddField(TimesheetField field)
        {
            // Creates the list on first use, so a configuration built with the parameterless
            // constructor can take fields with no setup.
            if (this.TimesheetFields == null)
                this.TimesheetFields = new List<TimesheetField>();

            this.TimesheetFields.Add(field);
        }

        public TimesheetConfiguration() { }

        public void SetPayFreq(String payFreq)
        {
            try
            {
                // Blank input returns without touching PayFrequency. Matching is exact and
                // case-sensitive, so "w" or any code other than W, M, 2, 4 or Q also leaves the
                // current value in place.
                if (String.IsNullOrWhiteSpace(payFreq)) return;

                switch (payFreq)
                {
                    case "W":
                        this.PayFrequency = PayFrequency.Weekly;
                        break;
                    case "M":
                        this.PayFrequency = PayFrequency.Monthly;
                        break;
                    case "2":
                        this.PayFrequency = PayFrequency.TwoWeekly;
                        break;
                    case "4":
                        this.PayFrequency = PayFrequency.FourWeekly;
                        break;
                    case "Q":
                        this.PayFrequency = PayFrequency.Quarterly;
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
	}
}
