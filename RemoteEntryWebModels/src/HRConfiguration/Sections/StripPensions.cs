/*
 * Removes pension adjustments from one employee in place and clears the top-level annual salary.
 * Process casts to Employee when the flag is true or to HREmployee otherwise, so the runtime type
 * must match the flag. The filter is the complement of the one used to strip pay information. That
 * one drops adjustments with a non-pension field, and this one drops those with a pension field,
 * so running both leaves only adjustments whose Field is null.
 */
using System;
using System.Linq;

namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripPensions
    {
        private IEmployee _employee;
        private bool _isRPEPayroll;

        public StripPensions(IEmployee employee, bool isRPEPayroll)
        {
            _isRPEPayroll = isRPEPayroll;
            _employee = employee;
        }

        public void Process()
        {
            _employee.AnnualSalary = null;

            if (_isRPEPayroll)
            {
                var employee = (Employee)_employee;
                StripData_Pensions_PeriodData_RPE(employee.PeriodData);
            }
            else
            {
                var employee = (HREmployee)_employee;
                StripData_Pensions_PeriodData_HR(employee.PeriodData);
            }
        }

        private void StripData_Pensions_PeriodData_RPE(TimesheetPeriodData period)
        {
            if (period == null)
                return;

            if (period.Adjustments != null)
            {
                var pensionAdjustments = period.Adjustments.Where(x => x.Field != null && x.Field.IsPension_VB6);
                if (pensionAdjustments != null && pensionAdjustments.Count() > 0)
                {
                    // The matches are copied to a list before removal because the Where query
                    // reads Adjustments lazily, and the list must not change during that
                    // enumeration.
                    var toRemove = pensionAdjustments.ToList();
                    for (var i = 0; i < toRemove.Count(); i++)
                        period.Adjustments.Remove(toRemove[i]);
                }
            }
        }

        private void StripData_Pensions_PeriodData_HR(HRTimesheetPeriodData period)
        {
            if (period == null)
                return;

            if (period.Adjustments != null)
            {
                var pensionAdjustments = period.Adjustments.Where(x => x.Field != null && x.Field.IsPension_VB6);
                if (pensionAdjustments != null && pensionAdjustments.Count() > 0)
                {
                    var toRemove = pensionAdjustments.ToList();
                    for (var i = 0; i < toRemove.Count(); i++)
                        period.Adjustments.Remove(toRemove[i]);
                }
            }
        }
    }
}
