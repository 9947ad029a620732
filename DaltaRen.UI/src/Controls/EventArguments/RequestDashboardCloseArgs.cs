/*
 * Event data for closing a dashboard, with an optional company ID that defaults to null.
 */
using System;

namespace DaltaRen.UI.Controls.EventArguments
{
    public class RequestDashboardCloseArgs : EventArgs
    {
        public RequestDashboardCloseArgs()
        {
            CompanyID = null;
        }

        public RequestDashboardCloseArgs(int? CompanyID)
        {
            // The parameter shadows the property, so this. selects the property.
            this.CompanyID = CompanyID;
        }

        public int? CompanyID { get; set; }
    }
}
