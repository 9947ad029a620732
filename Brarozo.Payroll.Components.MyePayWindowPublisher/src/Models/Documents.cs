/*
 * Groups Document items for one employer into a submission whose relative endpoint is the document
 * upload path; the documents argument may be null.
 */
using System.Collections.Generic;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class Documents : MEPWSubmission<Document>
    {
        public Documents(Employer employer, IEnumerable<Document> documents = null) : base(employer, documents)
        {
        }

        public override string Url => "api/Document/Upload";
    }
}
