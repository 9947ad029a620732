/*
 * Three statuses with Description labels; None is 0, so it is the type's default.
 */
using System.ComponentModel;

namespace DaltaRen.Data.Models.Enums
{
	public enum StatusType
	{
        [Description("None")]
        None = 0,
        [Description("Complete")]
        Complete = 1,
        [Description("Not Required")]
        NotRequired = 2
        
    }
}
