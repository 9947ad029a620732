/*
 * COM-visible message box icon codes, with Critical as an alias for value 16.
 */
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    public enum VB6MessageBoxIcon
    {
        vbCritial = 16,
        vbQuestion = 32,
        vbExclamation = 48,
        vbInformation = 64,
        Critical = vbCritial,
    }
}
