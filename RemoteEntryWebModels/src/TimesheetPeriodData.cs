/*
 * Holds one employee's entries for a pay period: holidays, sickness, statutory payments, hours,
 * salaries and adjustments, each as a typed list. It has the same shape as HRTimesheetPeriodData
 * but uses the Employee item types. COM callers cannot see the typed lists and use ArrayList
 * copies, which JSON serialisation ignores. StartTrackingChanges calls each item's tracking
 * method, and HasDataChanges afterwards reports whether any item's IsChanged is set. This object's
 * own properties play no part in either method.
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
    [Guid("3717AEDA-D3A8-42F9-A6AE-50B9A92D40EC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TimesheetPeriodData : ChangeTrackingBase, ITimesheetPeriodData
	{
        /// <summary>
		            ///Employee Id
		            /// </summary>

		    public long? EID { get; set; }

		/// <summary>
		            ///Pay Period Id
		            /// </summary>

		    public long PPID { get; set; }

		/// <summary>
		            ///Pay period Id
		            /// </summary>

		    public string PID { get; set; }
            
            /// <summary>
            /// Text bridge for PPID. A null, non-numeric or overflowing string is ignored, and PPID
            /// keeps its value.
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
            // A null date is returned as DateTime.MinValue. Reading through DateChanged calls
            // SetNullAccessor again with the same value.
            get { SetNullAccessor(dateChanged); return this.DateChanged ?? DateTime.MinValue; }
        }

        [ComVisible(false)]
        public List<EmployeeHoliday> Holidays { get; set; }
		public List<string> AccountGroups { get; set; }
		/// <summary>
		/// A fresh ArrayList is built on each read, so changes to its membership do not reach
		/// Holidays. A null list yields null, not an empty collection, and the other *List
		/// properties behave the same way.
		/// </summary>
		[JsonIgnore]
		public ArrayList HolidaysList { get
			{
				if (this.Holidays == null) return null;
				return new ArrayList(this.Holidays);
			}
		}
        [ComVisible(false)]
        public List<EmployeeSickness> Sickness { get; set; }
		[JsonIgnore]
		public ArrayList SicknessList { get
			{
				if (this.Sickness == null) return null;
				return new ArrayList(this.Sickness);
			}
		}
        [ComVisible(false)]
        public List<EmployeeStatPayment> StatPayments { get; set; }
		[JsonIgnore]
		public ArrayList StatPaymentsList { get
			{
				if (this.StatPayments == null) return null;
				return new ArrayList(this.StatPayments);
			}
		}
        [ComVisible(false)]
        public List<EmployeeHour> Hours { get; set; }
		[JsonIgnore]
		public ArrayList HoursList { get
			{
				if (Hours == null) return null;
				return new ArrayList(Hours);
			}
		}
        [ComVisible(false)]
        public List<EmployeeSalary> Salaries { get; set; }
		[JsonIgnore]
		public ArrayList SalariesList { get
			{
				if (Salaries == null) return null;
				return new ArrayList(Salaries);
			}
		}
        [ComVisible(false)]
        public List<EmployeeAdjustment> Adjustments { get; set; }
		[JsonIgnore]
		public ArrayList AdjustmentsList { get
			{
				if (Adjustments == null) return null;
				return new ArrayList(Adjustments);
			}
		}
        
        public TimesheetPeriodData()
        {
        }


        /// <summary>
        /// Visits hours, holidays, adjustments, salaries, sickness and statutory payments in that
        /// order, skipping any list that is null. Only items present at the time of the call are
        /// reached.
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
        /// Uses the same list order as StartTrackingChanges and returns true at the first item
        /// whose IsChanged is set. All-null or empty lists, or no changed item, give false.
        /// DateChanged and the other properties of this object are not examined.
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
