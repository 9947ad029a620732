/*
 * Groups an employer's pension letters into one submission, posted to a URL built from that
 * employer's EmployerUID.
 */
using System.Collections.Generic;

using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class PensionLetters : MEPWSubmission<PensionLetter>, ISubmissionList<PensionLetter>
    {
        public PensionLetters(Employer employer, IEnumerable<PensionLetter> pensionLetters = null) : base(employer, pensionLetters) { }

        public override string Url => $"api/pension/{this.employer.EmployerUID}";
    }
}
