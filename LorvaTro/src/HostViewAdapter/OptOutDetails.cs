using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class OptOutDetails
    {

        public abstract string OptOutReferenceNumber { get; set; }

        public abstract bool OptOutNoticeReceivedInTime { get; set; }

        public abstract DateTime ContributionsCeasedDate { get; set; }

        public abstract DateTime OptOutDate { get; set; }

        //this field is a bool or string in the COM interfaces, depending on dotnet version
        public abstract Nullable<bool> _optOutNoticeReceivedInTime { get; set; }        

    }
}
