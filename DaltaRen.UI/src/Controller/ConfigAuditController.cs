/*
 * Serves the config audit view: client, error and warning queries pass straight to the shared base
 * controller. GetConfigAudit loads audit entries for a date range and audit type and copies each
 * one into a ConfigAudit row.
 */
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using System.Collections.Generic;

namespace DaltaRen.UI.Controller
{
    public class ConfigAuditController : BaseController
    {
        public List<Company> GetClients(SelectionCriteria criteria)
        {
            return GetCompaniesForSelection(criteria);
        }

        public string GetClientName(int clientNo)
        {
            return GetCompany(clientNo).FullName;
        }

        /// <summary>
        /// The base. prefix is needed because this method has the base method's name, so an
        /// unqualified call would bind to this method and recurse.
        /// </summary>
        public List<ErrorWarning> GetErrors(SelectionCriteria criteria)
        {
            return base.GetErrors(criteria);
        }

        public List<ErrorWarning> GetWarnings(SelectionCriteria criteria)
        {
            return base.GetWarningss(criteria);
        }

        public void ResolveErrorsAndWarnings(SelectionCriteria criteria, List<int> ids)
        {
            base.ResolveErrorsAndWarnings(criteria, ids);
        }
        public List<ConfigAudit> GetConfigAudit(System.DateTime startDate, System.DateTime endDate, int auditType)
        {
            List<ConfigAudit> configAuditList = new List<ConfigAudit>();
            
            // The list is walked once, in the order returned, giving one ConfigAudit row per
            // entry.
            List<DaltaRen.UI.Audit.Audit> audits = DaltaRen.UI.Audit.Audit.Get(-1, startDate, endDate, auditType);

            foreach (var audit in audits)
            {
                var option = new ConfigAudit();
                // Every row gets RecordID 1, and the entry's Metadata becomes the row's Name.
                option.RecordID = 1;
                option.DateAndTime = audit.Datestamp;
                option.Name = audit.Metadata;
                option.Section = audit.Section;
                option.UserName = audit.Username;
                option.ChangeMade = audit.Message;

                configAuditList.Add(option);
            }
            return configAuditList;
        }
    }
}
