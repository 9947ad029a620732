/*
 * Gives the HMRC messages view its client list, a client's full name and the HMRC message audit
 * for a date range and filter type, all fetched through the base controller.
 */
using DaltaRen.Data.Models;
using DaltaRen.Business.Utility;
using DaltaRen.UI.Controller.Base;
using System.Collections.Generic;

namespace DaltaRen.UI.Controller
{
    public class HMRCMessagesController : BaseController
    {
        public List<Company> GetClients(SelectionCriteria criteria)
        {
            return GetCompaniesForSelection(criteria);
        }

        public string GetClientName(int clientNo)
        {
            return GetCompany(clientNo).FullName;
        }

        public List<HMRCMessageAudit> GetHMRCMessages(System.DateTime p_StartDate,
                                      System.DateTime p_EndDate,
                                      string p_FilterType)
        {
            // Without base. this call would recurse into this method.
            return base.GetHMRCMessages(p_StartDate, p_EndDate, p_FilterType);
        }
    }
}
