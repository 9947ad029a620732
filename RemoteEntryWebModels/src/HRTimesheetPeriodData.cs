/*
 * Holds one HR employee's entries for a pay period: holidays, sickness, statutory payments, hours,
 * salaries and adjustments, each kept as a typed list. The typed lists are hidden from COM and
 * mirrored by read-only ArrayList copies for COM callers. JSON serialisation uses the typed lists
 * and skips the copies. StartTrackingChanges calls each loaded item's tracking method, and
 * HasDataChanges later reports whether any item's IsChanged is set. Only the child items are
 * consulted, never this object's own properties.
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
    [Guid("96EB8FE3-5263-4423-BC1B-B34C8A6D0F32")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
	public class HRTimesheetPeriodData : ChangeTrackingBase, IHRTimesheetPeriodData
	{
        /// <summary>
		            ///HR Employee Id
		            /// </summary>

		    public long? EID { get; set; }

		/// <summary>
		            ///HR Pay Period Id
		            /// </summary>

		    public long PPID { get; set; }

		/// <summary>
		            ///Pay period Id
		            /// </summary>

		    public string PID { get; set; }
            
            /// <summary>
            /// Text bridge for PPID. A string that does not parse, or that overflows a long, leaves
            /// PPID unchanged.
            /// </summary>
            public string PPID_VB6 { get { return this.PPID.ToString(); } set { long longValue = 0; if (long.TryParse(value, out longValue)) this.PPID = longValue; } }

		private DateTime?  dateChanged;

		/// <summary>
		            ///Date Changed
		            /// </summary>
        [ComVisible(false)]
        [Display(Name = "Date Changed")]
        [DataType(DataType.Date)]
		public DateTime?  DateChanged
		{
			get { SetNullAccessor(dateChanged); return dateChanged;}
			set { SetField(ref dateChanged, value, "DateChanged"); }
		}

        
        public DateTime DateChanged_VB6
        {
            // A null date comes back as DateTime.MinValue. Because this reads through DateChanged,
            // SetNullAccessor is called twice with the same value.
            get { SetNullAccessor(dateChanged); return this.DateChanged ?? DateTime.MinValue; }
        }

        [ComVisible(false)]
        public List<HREmployeeHoliday> Holidays { get; set; }
		public List<string> AccountGroups { get; set; }
		/// <summary>
		/// Each read builds a new ArrayList, so adding or removing items in it leaves Holidays
		/// unchanged. A null list gives null rather than an empty ArrayList, and the same holds for
		/// the other *List properties.
		/// </summary>
		[JsonIgnore]
		public ArrayList HolidaysList { get
			{
				if (Holidays == null) return null;
				return new ArrayList(Holidays);
			}
		}
        [ComVisible(false)]
        public List<HREmployeeSickness> Sickness { get; set; }
		[JsonIgnore]
		public ArrayList SicknessList { get
			{
				if (Sickness == null) return null;
				return new ArrayList(Sickness);
			}
		}
        [ComVisible(false)]
        public List<HREmployeeStatPayment> StatPayments { get; set; }
		[JsonIgnore]
		public ArrayList StatPaymentsList { get
			{
				if (StatPayments == null) return null;
				return new ArrayList(StatPayments);
			}
		}
        [ComVisible(false)]
        public List<HREmployeeHour> Hours { get; set; }
		[JsonIgnore]
		public ArrayList HoursList { get
			{
				if (Hours == null) return null;
				return new ArrayList(Hours);
			}
		}
        [ComVisible(false)]
        public List<HREmployeeSalary> Salaries { get; set; }
		[JsonIgnore]
		public ArrayList SalariesList { get
			{
				if (Salaries == null) return null;
				return new ArrayList(Salaries);
			}
		}
        [ComVisible(false)]
        public List<HREmployeeAdjustment> Adjustments { get; set; }
		[JsonIgnore]
		public ArrayList AdjustmentsList { get
			{
				if (Adjustments == null) return null;
				return new ArrayList(Adjustments);
			}
		}
        
        public HRTimesheetPeriodData()
        {
        }


        /// <summary>
        /// Walks the lists in this order: hours, holidays, adjustments, salaries, sickness,
        /// statutory payments. Null lists are skipped. Items added to a list after this call are
        /// not reached by it.
        /// </summary>
        public void StartTrackingChanges()
        {
            if (Hours != null) {
                foreach (var hour in Hours)
                {
                    hour.StartTrackingChanges();
                }
            }
            if (Holidays != null)
            {
                foreach (var holiday in Holidays)
                {
                    holiday.StartTrackingChanges();
                }
            }
            if (Adjustments != null)
            {
                foreach (var adjustment in Adjustments)
                {
                    adjustment.StartTrackingChanges();
                }
            }
            if (Salaries != null)
            {
                foreach (var salary in Salaries)
                {
                    salary.StartTrackingChanges();
                }
            }
            if (Sickness != null)
            {
                foreach (var samasick in Sickness)
                {
                    samasick.StartTrackingChanges();
                }
            }
            if (StatPayments != null)
            {
                foreach (var statpayment in StatPayments)
                {
                    statpayment.StartTrackingChanges();
                }
            }
        }

        /// <summary>
        /// Checks the lists in the same order as StartTrackingChanges and returns true at the first
        /// item whose IsChanged is set. It returns false when every list is null or empty, or when
        /// no item reports a change. DateChanged and the other properties of this object are not
        /// checked.
        /// </summary>
        public bool HasDataChanges()
        {
            if (Hours != null)
            {
                foreach (var hour in Hours)
                {
                    if (hour.IsChanged)
                    {
                        return true;
                    }
                }
            }
            if (Holidays != null)
            {
                foreach (var holiday in Holidays)
                {
                    if (holiday.IsChanged)
                    {
                        return true;
                    }
                }
            }
            if (Adjustments != null)
            {
                foreach (var adjustment in Adjustments)
                {
                    if (adjustment.IsChanged)
                    {
                        return true;
                    }
                }
            }
            if (Salaries != null)
            {
                foreach (var salary in Salaries)
                {
                    if (salary.IsChanged)
                    {
                        return true;
                    }
                }
            }
            if (Sickness != null)
            {
                foreach (var samasick in Sickness)
                {
                    if (samasick.IsChanged)
                    {
                        return true;
                    }
                }
            }
            if (StatPayments != null)
            {
                foreach (var statpayment in StatPayments)
                {
                    if (statpayment.IsChanged)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
	}
}
