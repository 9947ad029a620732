/*
 * Three run types numbered 0 to 2; Payroll displays as Payroll/Semi-Auto through its Description.
 */
using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
	public enum RunType
	{
        [Description("Manual")]
        Manual = 0,
        [Description("Auto")]
        Auto = 1,
        [Description("Payroll/Semi-Auto")]
        Payroll = 2
    }
}
