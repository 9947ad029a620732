using System.Windows.Forms;

#pragma warning disable 1591

namespace RemotePayrollEntryComponents.UI
{
    // Non public delegates to be used with MethodInvoker
    // http://msdn.microsoft.com/en-us/library/ms171728.aspx
    delegate void StringArgReturningVoidDelegate(string text);

    // Interfaces
    // The View can be updated from the presenter using these methods.
    internal interface IRemoteEntryView
    {
        /// <summary>
        /// Lets the presenter close the view and reload its data.
        /// </summary>
        bool Close();
        void RefreshData();
    }
}
