/*
 * COM-visible run-mode enum; numbering starts at 1, so a zero value matches no member.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("EF41263D-2869-4825-8042-5156C108153C")]
    [ComVisible(true)]
    public enum ModeType
    {
        live = 1,
        test = 2,
        dev = 3,
        fileOnly = 4,
    }
}
