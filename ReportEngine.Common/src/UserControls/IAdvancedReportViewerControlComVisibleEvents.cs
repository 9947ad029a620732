using System.Runtime.InteropServices;

namespace ReportEngine.Common.UserControls
{
    /// <summary>
    /// COM visible events of the advanced report viewer control.
    /// </summary>
    [Guid("158A0C03-40C6-4A7D-ABEC-209D13C0FA9C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IAdvancedReportViewerControlComVisibleEvents
    {
        /// <summary>
        /// Event handler for Report Closing
        /// </summary>
        [DispId(5)]
        void CloseClicked();

        /// <summary>
        /// Event handler for Order Stationery
        /// </summary>
        [DispId(8)]
        void OrderStationeryClicked();
    }
}
