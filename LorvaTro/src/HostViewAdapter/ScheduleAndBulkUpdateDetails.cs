using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class ScheduleAndBulkUpdateDetails
    {

        public abstract DateTime EarningsPeriodEndDate { get; set; }

        public abstract DateTime DueDate { get; set; }

        public abstract DateTime EarningsPeriodStartDate { get; set; }

        //this field is a bool or string in the COM interfaces, depending on dotnet version
        public abstract Boolean BulkUpdateToNoContributionDueFlag { get; set; }

        /// <summary>
        /// This nullable twin of the flag can also hold "not supplied".
        /// </summary>
        public abstract Nullable<Boolean> _bulkUpdateToNoContributionDueFlag { get; set; }
    }
}
