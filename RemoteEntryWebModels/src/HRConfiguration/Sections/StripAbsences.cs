/*
 * Removes absence data from one employee by setting it to null in place: the holiday and sickness
 * entries in period data and the holiday entitlement settings in employment details. The
 * constructor stores the employee and a flag. Process then casts the employee to Employee when the
 * flag is true, or to HREmployee otherwise, and clears both parts of that model.
 */
namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripAbsences
    {
        private IEmployee _employee;
        private bool _isRPEPayroll;

        public StripAbsences(IEmployee employee, bool isRPEPayroll)
        {
            _isRPEPayroll = isRPEPayroll;
            _employee = employee;
        }

        /// <summary>
        /// The employee must be non-null and its runtime type must match the flag, or the cast
        /// throws InvalidCastException. The model is changed in place and nothing is returned.
        /// </summary>
        public void Process()
        {
            if (_isRPEPayroll)
            {
                var employee = (Employee)_employee;

                StripData_Absences_PeriodData_RPE(employee.PeriodData);
                StripData_Absences_EmploymentDetails_RPE(employee.EmploymentDetails);
            }
            else
            {
                var employee = (HREmployee)_employee;

                StripData_Absences_PeriodData_HR(employee.PeriodData);
                StripData_Absences_EmploymentDetails_HR(employee.EmploymentDetails);
            }
        }

        private void StripData_Absences_PeriodData_RPE(TimesheetPeriodData periodData)
        {
            // Each helper does nothing when its target is null, so an employee without period data
            // or employment details passes through unchanged.
            if (periodData == null)
                return;

            periodData.Holidays = null;
            periodData.Sickness = null;
        }

        private void StripData_Absences_PeriodData_HR(HRTimesheetPeriodData periodData)
        {
            if (periodData == null)
                return;

            periodData.Holidays = null;
            periodData.Sickness = null;
        }

        private void StripData_Absences_EmploymentDetails_HR(HREmployeeEmploymentDetails employmentDetails)
        {
            if (employmentDetails == null)
                return;

            // Only these four holiday settings are cleared; the rest of the employment details
            // stay as they were.
            employmentDetails.HolidayEntitlement = null;
            employmentDetails.HolidayRate = null;
            employmentDetails.HolidayRemaining = null;
            employmentDetails.HolidayType = null;
        }

        private void StripData_Absences_EmploymentDetails_RPE(EmployeeEmploymentDetails employmentDetails)
        {
            if (employmentDetails == null)
                return;

            employmentDetails.HolidayEntitlement = null;
            employmentDetails.HolidayRate = null;
            employmentDetails.HolidayRemaining = null;
            employmentDetails.HolidayType = null;
        }
    }
}
