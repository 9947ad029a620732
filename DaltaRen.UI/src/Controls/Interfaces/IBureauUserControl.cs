/*
 * Contract for a disposable bureau screen: it raises events to change the active control, close
 * the dashboard or refresh it, and exposes its pay-period and company context along with its
 * unsaved-change and busy state.
 */
using System;
using DaltaRen.Business.Utility;
using System.Windows.Forms;

namespace DaltaRen.UI.Controls.Interfaces
{
    public interface IBureauUserControl: IDisposable
    {
        event EventHandler<EventArguments.SetActiveControlArgs> SetActiveControlEvent;
        event EventHandler<EventArguments.RequestDashboardCloseArgs> RequestDashboardCloseEvent;
        event EventHandler<EventArguments.DashboardRefreshArgs> DashboardRefreshEvent;
        PayFrequency Frequency { get; }
        int PayPeriod { get; }
        int TaxYear { get; }
        bool IsDirty { get; set; }
        bool IsBusy { get; set; }
        int CompanyId { get; }
        bool IsReadOnlyControl { get; }
        bool SaveChanges();
        void SetSelectionCriteria(SelectionCriteria Criteria);
        void AbandonChanges();
        /// <summary>
        /// When true, the screen supplies its own unsaved-changes prompt through
        /// ShowCustomDirtyDialog.
        /// </summary>
        bool CustomDirtyDialog { get; }
        DialogResult ShowCustomDirtyDialog();
    }
}
