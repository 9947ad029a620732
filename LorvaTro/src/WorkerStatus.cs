/*
 * COM-visible worker classification enum. enmNone is 0 and enmEligibleJobHolder is 1; the later
 * members count on as 2, 3 and 4.
 */
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("33E971A2-6360-459E-843E-3F6031463F2D")]
    [ComVisible(true)]
    public enum WorkerStatus
    {
        enmNone = 0,

        enmEligibleJobHolder = 1,

        enmNonEligibleJobHolder,

        enmEntitledWorker,

        enmExcludedFromAutoEnrolment
    }
}
