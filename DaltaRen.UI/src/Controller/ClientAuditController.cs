/*
 * Serves the client audit screen by passing client, error and warning queries to BaseController
 * and by turning audit entries within a date range into ClientAudit rows. GetClientAudit reads
 * each entry's Metadata as a comma-separated client number and name. It copies the date, section,
 * user name and message across unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Forms;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DaltaRen.UI.Controller {
    public class ClientAuditController : Base.BaseController {

        public List<Company> GetClients(SelectionCriteria criteria) {
            return GetCompaniesForSelection(criteria);
        }

        public string GetClientName(int clientNo) {
            return GetCompany(clientNo).FullName;
        }

        public List<ErrorWarning> GetErrors(SelectionCriteria criteria) {
            // The base qualifier is needed because this class declares a GetErrors with the same
            // parameters; an unqualified call would resolve to this method and recurse.
            return base.GetErrors(criteria);
        }

        public List<ErrorWarning> GetWarnings(SelectionCriteria criteria) {
            return GetWarningss(criteria);
        }

        public void ResolveErrorsAndWarnings(DaltaRen.Business.Utility.SelectionCriteria criteria, List<int> ids) {
            // Qualified with base for the same reason as GetErrors, since this method shares its
            // name and parameters with the base one.
            base.ResolveErrorsAndWarnings(criteria, ids);
        }

        public List<ClientAudit> GetClientAudit(DateTime startDate, DateTime endDate, int auditType) {
            List<ClientAudit> cliAudits = new List<ClientAudit>();
            ClientAudit cliAudit;
            var audits = DaltaRen.UI.Audit.Audit.Get(-1, startDate, endDate, auditType, -1, null, true, "", "",false, "", true);

            // These are reset for each entry, so an entry without usable metadata gets the number 0
            // and an empty name.
            int clientNo = 0;
            string clientName = "";
            foreach (var item in audits)
            {
                clientNo = 0;
                clientName = "";
                cliAudit = new ClientAudit();
                cliAudit.RecordID = 1;
                cliAudit.DateAndTime = item.Datestamp;

                // The comma check guarantees Split yields at least two parts, so clientDetails[1]
                // is always present; metadata "42,North Branch" gives number 42 and name North
                // Branch, while a non-numeric first part leaves the number at 0 but still takes
                // the name.
                if (!string.IsNullOrEmpty(item.Metadata) && item.Metadata.Contains(","))
                {
                    string[] clientDetails = item.Metadata.Split(',');
                    if (clientDetails != null && clientDetails.Length > 0)
                    {
                        if(!Int32.TryParse(clientDetails[0], out clientNo))
                        {
                            clientNo = 0;
                        }
                        clientName = clientDetails[1];
                    }
                }
                cliAudit.ClientName = clientName;
                cliAudit.ClientNo = clientNo;
                cliAudit.Section = item.Section;
                cliAudit.UserName = item.Username;
                cliAudit.ChangeMade = item.Message;

                cliAudits.Add(cliAudit);
            }

            return cliAudits;
        }
    }
}
