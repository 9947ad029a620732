/*
 * Three distribution methods numbered 0 to 2; Print is 0 and so is the default.
 */
using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
	public enum ReportPackDistributionType
	{
        [Description("Print")]
        Print = 0,
        [Description("E-mail")]
        Email = 1,
        [Description("Save")]
        Save = 2
    }
}
