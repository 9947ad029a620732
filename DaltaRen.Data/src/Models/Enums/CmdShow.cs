/*
 * Each member has an explicit int value from 0 to 11 with no gaps, so changing one changes what
 * any stored or serialized number means.
 */
using System;

namespace DaltaRen.Data.Models.Enums
{
    [Serializable]
    public enum CmdShow : int
    {
        Hide	     = 0,
        ShowNormal	 = 1,
        ShowMinimized= 2,
        ShowMaximized= 3,
        ShowNoActivate=4,
        Show		 =5,
        Minimize	 =6,
        ShowMinNoActive= 7,
        ShowNA		 = 8,
        Restore		 = 9,
        ShowDefault	 =10,
        ForceMinimize =11
    }
}
