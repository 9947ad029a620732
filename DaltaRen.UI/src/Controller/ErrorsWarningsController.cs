/*
 * Gives the errors and warnings view client lookups and error and warning queries. Each method
 * passes its arguments unchanged to the shared base controller and returns its result.
 */
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DaltaRen.Business.Utility;

using System.Collections.Generic;

namespace DaltaRen.UI.Controller
{
    public class ErrorsWarningsController : BaseController
    {
        public List<Company> GetClients(SelectionCriteria criteria)
        {
            return GetCompaniesForSelection(criteria);
        }

        /// <summary>
        /// Reads FullName straight off GetCompany's result, with no null check.
        /// </summary>
        public string GetClientName(int clientNo)
        {
            return GetCompany(clientNo).FullName;
        }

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

        /// <summary>
        /// The base. prefix keeps this call from binding back to this method of the same name.
        /// </summary>
        public List<ErrorWarning> GetErrorsAndWarnings(SelectionCriteria criteria)
        {
            return base.GetErrorsAndWarnings(criteria);
        }
    }
}
