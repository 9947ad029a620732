/*
 * COM-visible enum of the web services; enrollingWorkers is 1, and the rest follow as 2, 3 and 4.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("4524635F-611E-4025-A349-4290104FF204")]
    [ComVisible(true)]
    public enum WebService
    {
        #region Services
        enrollingWorkers = 1,
        updateContributions,
        checkStatus,
        leavingWorkers
        #endregion
    }
}
