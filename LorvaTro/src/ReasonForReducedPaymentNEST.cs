/*
 * COM-visible enum of reasons a contribution was reduced or changed. Only the first member has an
 * explicit value (0), and the rest count up from it (enmEmployeeLeft is 1). Inserting a member
 * mid-list would renumber every later member.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("1F60D3D8-11A5-4750-928A-341DDEE9C2A0")]
    [ComVisible(true)]
    public enum ReasonForReducedPaymentNEST
    {
        /// <summary>No reason given</summary>
        enmNoReduction = 0,

        enmEmployeeLeft,

        enmEmployeeTempAbsent,

        enmEmployeeFamilyLeave,

        enmEmployeeStopContributions,

        enmEmployeeInsufficientEarnings,

        enmTransferEmployeePaySource,

        enmGroupsAndContributionsChanged,

        enmGroupChangedPayNotUsedForEither,

        enmemployeeOptedOut,

        enmPayMoreThanOneEnrolmentType,

        enmEmployerDutiesFulfilledElsewhere,

        enmChangeOfPaymentSourceAndGroup
    }
}
