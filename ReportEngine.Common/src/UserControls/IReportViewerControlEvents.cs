using System.Runtime.InteropServices;

namespace ReportEngine.Common.UserControls
{
    /// <summary>
    /// Events for the property checking.
    /// </summary>
    [Guid("291A0FD6-01C7-47B0-9B5E-91C223A5419F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IReportViewerControlEvents
    {
        /// <summary>
        /// Event handler for Margin clicked.
        /// </summary>
        [DispId(1)]
        void MarginClicked();

        /// <summary>
        /// Event handler for Print clicked.
        /// </summary>
        [DispId(2)]
        void PrintClicked();

        /// <summary>
        /// Event handler for Export clicked.
        /// </summary>
        [DispId(3)]
        void ExportClicked();

        /// <summary>
        /// Event handler for Email clicked.
        /// </summary>
        [DispId(4)]
        void EmailClicked();

        /// <summary>
        /// Event handler for Report Closing.
        /// </summary>
        [DispId(5)]
        void CloseClicked();

        /// <summary>
        /// Event handler for Help clicked.
        /// </summary>
        [DispId(6)]
        void HelpClicked(int contextId);

        /// <summary>
        /// Event handler for Report Refresh.
        /// Ie. Margins for the report have been changed, so the report is to be refreshed.
        /// </summary>
        [DispId(7)]
        void RefreshRequired();

        /// <summary>
        /// Event handler for Order Stationery
        /// </summary>
        [DispId(8)]
        void OrderStationeryClicked();
    }
}
