/*
 * Event data for a dashboard refresh, carrying only whether the refresh should be deep.
 */
using System;

namespace DaltaRen.UI.Controls.EventArguments
{
    public class DashboardRefreshArgs : EventArgs
    {
        public bool DeepRefresh { get; set; }

        public DashboardRefreshArgs(bool deepRefresh)
        {
            DeepRefresh = deepRefresh;
        }
    }
}
