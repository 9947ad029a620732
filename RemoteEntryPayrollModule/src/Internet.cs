/*
 * Asks the WinINet API whether the machine reports a network connection. It returns that boolean
 * and discards the connection-description flags.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    public class Internet
    {

        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description, int reservedValue);

        public static bool Connected()
        {
            bool ret = false;

            try
            {
                int desc;
                // The second argument is reserved and passed as 0.
                ret = InternetGetConnectedState(out desc, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
    }
}
