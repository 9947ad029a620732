/*
 * Flag values for message categories. All is 31, the OR of 1+2+4+8+16.
 */
using System;
namespace Brarozo.Payroll.Components.PublisherCore
{
	[Flags]
	public enum Category
	{
		Debug = 1,
		System = 2,
		Status = 4,
		Progress = 8,
		Error = 16,
		All = 31
	}
}
