/*
 * COM-visible schedule dates (earnings period start, earnings period end and due date) plus a
 * bulk-update flag for no contribution due.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    class ScheduleAndBulkUpdateDetails : HostViewAdapter.ScheduleAndBulkUpdateDetails
    {
        public override DateTime EarningsPeriodEndDate { get; set; }
        public override DateTime DueDate { get; set; }
        public override DateTime EarningsPeriodStartDate { get; set; }
        public override bool BulkUpdateToNoContributionDueFlag
        {
            // A null backing value reads as false, and any assignment through this property stores
            // a non-null value.
            get
            {
                if (_bulkUpdateToNoContributionDueFlag.HasValue)
                    return _bulkUpdateToNoContributionDueFlag.Value;
                else
                    return false;
            }
            set
            {
                _bulkUpdateToNoContributionDueFlag = value;
            }
        }

        /// <summary>
        /// Exposed publicly so a caller can see the never-assigned state, or restore it by setting
        /// null.
        /// </summary>
        public override bool? _bulkUpdateToNoContributionDueFlag { get; set; }

    }
}
