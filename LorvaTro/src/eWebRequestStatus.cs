/*
 * Defines COM-visible integer status codes, starting at one, for the outcome of an emulated web
 * request.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    #region Data structures to emulate web requests

    [ComVisible(true)]
    [Guid("E9A06F35-D0EA-4960-8087-DC31968AD439")]
    public enum eWebRequestStatus : int
    {
        failed = 1,
        partial = 2,
        success = 3
    };

    #endregion
}
