/*
 * Adds to a company a read-only accessibility flag, set once through the constructor.
 */
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Models
{
    public class CompanyExtended : Company
    {		
		public bool IsAccessible { get; private set; }

		public CompanyExtended(bool isAccessible)
		{
			IsAccessible = isAccessible;
		}
	}
}
