/*
 * COM-visible header of a submission that ties together the employer, payment source, frequency,
 * schedule and bulk-update details, and pension reference details.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("1F4C70B9-14BE-486E-B7F0-DB9635460B1F")]
    public class Header : HostViewAdapter.Header
    {
        public override HostViewAdapter.Employer Employer { get; set; }

        public override HostViewAdapter.PaymentSource PaymentSource { get; set; }

        public override HostViewAdapter.Frequency Frequency { get; set; }

        public override HostViewAdapter.ScheduleAndBulkUpdateDetails ScheduleAndBulkUpdateDetails { get; set; }

        public override HostViewAdapter.PensionRefDetails PensionRefDetails { get; set; }

        /// <summary>
        /// Each of the five sections is created here, so a fresh Header exposes no null sub-objects
        /// until a caller replaces one.
        /// </summary>
        public Header ()
        {
            Employer = new Employer();
            PaymentSource = new PaymentSource();
            Frequency = new Frequency();
            ScheduleAndBulkUpdateDetails = new ScheduleAndBulkUpdateDetails();
            PensionRefDetails = new PensionRefDetails();
        }
    }
}
