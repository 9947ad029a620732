using System;
using System.Collections.Generic;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// View Model for uploading Leavers
    /// </summary>
    public class EmployeeLeaverViewModel : NewEmployeeViewModel
    {
        public string UId { get; set; }
        public string DId { get; set; }
        public long EId { get; set; }
        public long TimeStamp { get; set; }
        public string CodeSort { get; set; }

        /// <summary>
        /// Public field rather than property; set by every setter that changes a value, and cleared
        /// only by the constructor and by Save.
        /// </summary>
        public bool IsDirty;

        /// <summary>
        /// Only the Deleted setter writes this; assigning Deleted always marks the model dirty,
        /// even if the value is unchanged.
        /// </summary>
        protected bool _deleted;
        /// <summary>
        /// Employee has been marked as deleted in the view
        /// </summary>
        public bool Deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                _deleted = value;
                IsDirty = true;
            }
        }

        public bool IsLeaver
        {
            get
            {
                // DateTime.MinValue stands for "no leave date", so any real date makes the
                // employee a leaver.
                return DateTime.MinValue < this.LeaveDate;
            }
        }

        public int Leaver
        {
            get
            {
                if (DateTime.MinValue < this.LeaveDate)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        protected DateTime? _leaveDate;
        public DateTime LeaveDate
        {
            get
            {
                // Read lazily from the employee record on first access, then cached; later edits
                // to the record are not seen.
                if (!_leaveDate.HasValue)
                {
                    if (Employee.EmploymentDetails == null)
                    {
                        _leaveDate = DateTime.MinValue;
                    }
                    else
                    {
                        _leaveDate = Employee.EmploymentDetails.EndDate ?? DateTime.MinValue;
                    }
                }
                return _leaveDate.Value;
            }
            set
            {
                // Only a real change marks the model dirty, so setting the same date leaves
                // IsDirty untouched.
                if (Comparer.HasChanged(_leaveDate, value))
                {
                    _leaveDate = value;
                    IsDirty = true;
                }
            }
        }

        protected bool? _payAgain;
        public bool PayAgain
        {
            get
            {
                // Same lazy caching as LeaveDate; a missing flag on the record reads as false.
                if (!_payAgain.HasValue)
                {
                    if (Employee.EmploymentDetails == null)
                    {
                        _payAgain = false;
                    }
                    else
                    {
                        _payAgain = Employee.EmploymentDetails.LeaverPayAgain ?? false;
                    }
                }
                return _payAgain.Value;
            }
            set
            {
                if (Comparer.HasChanged(_payAgain, value))
                {
                    _payAgain = value;
                    IsDirty = true;
                }
            }
        }

        public bool IsNew
        {
            get
            {
                var b = this.Employee.EmploymentDetails?.IsNewEmployee;
                return b ?? false;
            }
        }

        /// <summary>
        /// View Model for a Leaver
        /// </summary>
        /// <param name="emp"></param>
        public EmployeeLeaverViewModel(Employee emp)
            : base(emp)
        {
            // AccountGroup is cleared for every leaver model, whatever the employee carries.
            this.AccountGroup = null;

            // Each construction gets fresh ids and a fresh timestamp, so two models built from one
            // employee never share UId or DId.
            this.TimeStamp = DateTime.Now.Ticks;
            this.UId = Guid.NewGuid().ToString();
            this.DId = Guid.NewGuid().ToString();
            this.EId = emp.EID;

            // Pad the code so that when sorting, we always get the right order
            if (emp.Code == null)
            {
                this.Code = "";
            }
            else
            {
                this.Code = emp.Code.Trim();
            }
            int j = 0;
            // Numeric or empty codes get prefix "0", others "1", then the code is left-padded to
            // 20 characters. For example "42" becomes "0" plus 18 spaces plus "42", so it sorts
            // before "100" and before any code containing letters. A code longer than 20
            // characters makes Substring throw.
            this.CodeSort = (this.Code == "" || int.TryParse(this.Code, out j) ? "0" : "1") + ("                    " + Code).Substring(this.Code.Length);

            // Guarantees both detail objects exist, so Save can write to EmploymentDetails without
            // a null check.
            if (emp.BasicDetails == null)
            {
                emp.BasicDetails = new EmployeeBasicDetails();
            }
            if (emp.EmploymentDetails == null)
            {
                emp.EmploymentDetails = new EmployeeEmploymentDetails();
            }
            // Set last so that nothing done while constructing counts as an unsaved edit.
            this.IsDirty = false;
        }

        public virtual void Save()
        {
            if (IsDirty)
            {
                this.Employee.EmploymentDetails.StartTrackingChanges();

                // Need to make sure that the Leave date is saved in such a way that we can tell the old ones are not leavers
                if (LeaveDate != DateTime.MinValue)
                {
                    // A MinValue date is saved as null, so the record shows no end
                    // date rather than a minimum date.
                    Employee.EmploymentDetails.EndDate = _leaveDate.Value;
                }
                else
                {
                    Employee.EmploymentDetails.EndDate = null;
                }
                
                if (_payAgain.HasValue)
                {
                    Employee.EmploymentDetails.LeaverPayAgain = _payAgain.Value;
                }
                else
                {
                    // A flag that was never read or set keeps the stored value, with a missing
                    // value saved as false.
                    Employee.EmploymentDetails.LeaverPayAgain = PayAgain;
                }
                this.IsDirty = false;
            }
        }
    }
}
