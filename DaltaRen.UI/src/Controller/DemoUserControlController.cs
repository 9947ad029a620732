/*
 * Publicly exposes the inherited list of extended company groups, forwarding the call unchanged.
 */
using System.Collections.Generic;
using DaltaRen.UI.Controller.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Models;

namespace DaltaRen.UI.Controller 
{ 
	public class DemoUserControlController : BaseController 
	{
public  List<CompanyGroupExtended> GetCompanyGroupsExtended()  {return base.GetCompanyGroupsExtended();}
	}
} 
