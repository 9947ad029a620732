/*
 * Serializable, COM-visible opt-out record holding a reference number, a notice-in-time flag and
 * two dates.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Serializable, ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
   class OptOutDetails : HostViewAdapter.OptOutDetails
    {
        public override string OptOutReferenceNumber { get; set; }
        public override bool OptOutNoticeReceivedInTime 
        { 
            // A null backing value reads as false, so here an unset value and an explicit false
            // look the same.
            get
            {
                if (_optOutNoticeReceivedInTime.HasValue)
                    return this._optOutNoticeReceivedInTime.Value;
                else
                    return false;
            }
            set
            {
                _optOutNoticeReceivedInTime = value;
            }
        }
        public override DateTime ContributionsCeasedDate { get; set; }
        public override DateTime OptOutDate { get; set; }
        /// <summary>
        /// Public nullable backing value; reading it shows whether the flag was ever assigned.
        /// </summary>
        public override bool? _optOutNoticeReceivedInTime { get; set; }
    }
}
