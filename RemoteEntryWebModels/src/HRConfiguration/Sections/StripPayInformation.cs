/*
 * Removes pay information from one employee in place. It clears the top-level annual salary, the
 * period salary and standard hourly rate in employment details, and the salary and hours lists in
 * period data. It also drops every period adjustment whose field is not a pension. The constructor
 * stores the employee and a flag, and Process casts to Employee when the flag is true or to
 * HREmployee otherwise, then calls the matching pair of helpers. The RPE and HR helpers apply the
 * same steps to their own model types.
 */
using System;
using System.Linq;

namespace RemoteEntryWebModels.HRConfiguration.Sections
{
    public class StripPayInformation
    {
        /// <summary>
        /// Both fields are assigned only by the constructor. Process reads them and needs a
        /// non-null employee whose runtime type matches the flag, or the cast throws.
        /// </summary>
        public bool _isRPEPayroll;
        public IEmployee _employee;

        public StripPayInformation(IEmployee employee, bool isRPEPayroll)
        {
            _isRPEPayroll = isRPEPayroll;
            _employee = employee;
        }

        public void Process()
        {
            //We set this temperarly in the webservice so that it can be added
            //into the XML in the correct place in the XML schema
            _employee.AnnualSalary = null;

            if (_isRPEPayroll)
            {
                var employee = (Employee)_employee;

                StripData_PayInformation_EmploymentDetailsRPE(employee.EmploymentDetails);
                StripData_PayInformation_PeriodDataRPE(employee.PeriodData);
            }
            else
            {
                var employee = (HREmployee)_employee;

                StripData_PayInformation_EmploymentDetailsHR(employee.EmploymentDetails);
                StripData_PayInformation_PeriodDataHR(employee.PeriodData);
            }
        }
        
        private void StripData_PayInformation_PeriodDataRPE(TimesheetPeriodData periodData)
        {
            if (periodData == null)
                return;

            if (periodData.Adjustments != null && periodData.Adjustments.Count > 0 && periodData.Salaries != null)
            {
                periodData.Salaries.Where(x => x.AnnualSalary != null).ToList().ForEach(b => { b.AnnualSalary = null; });
                periodData.Salaries.Where(x => x.PeriodSalary != null).ToList().ForEach(b => { b.PeriodSalary = null; });
            }

            // Salaries and Hours are cleared whether or not the lists had entries.
            periodData.Salaries = null;
            periodData.Hours = null;

            if(periodData != null && periodData.Adjustments != null)
            {
                // Pension adjustments and adjustments whose Field is null are kept. Example:
                // adjustments [pension P, non-pension N, field-less F] leave [P, F].
                var toRemove = periodData.Adjustments.Where(x => x.Field != null && x.Field.IsPension_VB6 == false);
                if(toRemove != null && toRemove.Count() > 0)
                {
                    // The query is copied to a list first because removing from Adjustments while
                    // the lazy Where is still enumerating it would throw
                    // InvalidOperationException.
                    var toRemoveList = toRemove.ToList();
                    for (var i = 0; i < toRemoveList.Count(); i++)
                        periodData.Adjustments.Remove(toRemoveList[i]);
                }

                // Surviving adjustments that have a field get IsBenefit reset to null, so in the
                // example P stays but loses that flag.
                if (periodData.Adjustments != null && periodData.Adjustments.Count > 0)
                    periodData.Adjustments.Where(x => x.Field != null).ToList().ForEach(b => { b.Field.IsBenefit = null; });
            }
        }

        private void StripData_PayInformation_PeriodDataHR(HRTimesheetPeriodData periodData)
        {
            if (periodData == null)
                return;

            if (periodData.Adjustments != null && periodData.Adjustments.Count > 0 && periodData.Salaries != null)
            {
                periodData.Salaries.Where(x => x.AnnualSalary != null).ToList().ForEach(b => { b.AnnualSalary = null; });
                periodData.Salaries.Where(x => x.PeriodSalary != null).ToList().ForEach(b => { b.PeriodSalary = null; });
            }

            periodData.Salaries = null;
            periodData.Hours = null;

            if (periodData != null && periodData.Adjustments != null)
            {
                var toRemove = periodData.Adjustments.Where(x => x.Field != null && x.Field.IsPension_VB6 == false);
                if (toRemove != null && toRemove.Count() > 0)
                {
                    var toRemoveList = toRemove.ToList();
                    for (var i = 0; i < toRemoveList.Count(); i++)
                        periodData.Adjustments.Remove(toRemoveList[i]);
                }

                if (periodData.Adjustments != null && periodData.Adjustments.Count > 0)
                    periodData.Adjustments.Where(x => x.Field != null).ToList().ForEach(b => { b.Field.IsBenefit = null; });
            }
        }
        
        private void StripData_PayInformation_EmploymentDetailsRPE(EmployeeEmploymentDetails employmentDetails)
        {
            if (employmentDetails != null)
            {
                // Holiday settings and the other employment details are not touched here.
                employmentDetails.PeriodSalary = null;
                employmentDetails.StdHourlyRate = null;
            }
        }

        private void StripData_PayInformation_EmploymentDetailsHR(HREmployeeEmploymentDetails employmentDetails)
        {
            if (employmentDetails != null)
            {
                employmentDetails.PeriodSalary = null;
                employmentDetails.StdHourlyRate = null;
            }
        }
    }
}
