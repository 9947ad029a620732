using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// Result of returned Payroll from Database and what is required to instatntiate the HRModel
    /// </summary>
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("F21410C6-D655-4A0E-9FAD-0A0669B7AF5B")]
#endif
    public class HRReturned
    {
        public HRPayroll HRPayroll { get; set; }

        #region Error Handling Messaging
        /// <summary>
        /// APIResponseState is for any issues with Payroll Data
        /// </summary>
        public int APIResponseState { get; set; }

        /// <summary>
        /// Exception Text, should get initialised with Null and then individual methods can polulate to log exceptions and continue if required.  The Try and Catches should do this.
        /// </summary>
        public string APIResponseErrorMessage { get; set; }

        /// <summary>
        /// Polulated based on APIResponseState
        /// </summary>
        public string APIResponseStateDescription { get; set; }
        #endregion

        /// <summary>
        /// Used in the Login to fetch back subsequent companies to use.  First Company with Login will populate this, GetCompanyList only populates this.
        /// </summary>
        public HRCompanyList HRCompanyList { get; set; }

        /// <summary>
        /// Messages to pass back. Note, these aren't logged. Only HRErrorList logs.
        /// </summary>
        public HRErrorList HRAPIReturnedMessages { get; set; }

        public VB6MessageBoxIcon VB6MessageBoxIcon { get; set; }
        
        public HRReturned()
        {
            VB6MessageBoxIcon = VB6MessageBoxIcon.vbExclamation;
        }
    }
}
