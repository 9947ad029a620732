/*
 * Groups employee year-to-date items into one EVC submission, reusing EVCSubmission's error
 * handling, and sends it to the private/yeartodates path.
 */
using System.Collections.Generic;
using Brarozo.Payroll.Components.EVC.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public class EVCEmployeeYearToDatesSubmission : EVCSubmission<EVCEmployeeYearToDate>, IEVCSubmission<EVCEmployeeYearToDate>
    {
        public EVCEmployeeYearToDatesSubmission(IEnumerable<EVCEmployeeYearToDate> employeeYearToDates)
            : base(employeeYearToDates)
        {
        }

        /// <summary>
        /// Url entension for pushing year to dates.
        /// </summary>
        public override string Url => "private/yeartodates";
    }
}
