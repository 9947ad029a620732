namespace RemotePayrollEntryComponents.UI.Helpers
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Win32 helpers for form shapes.
    /// </summary>
    public static class FormHelper
    {
        /// <summary>
        /// Returns a region handle for a rounded rectangle, used to give a form rounded corners;
        /// GDI owns the handle until it is handed to a window or freed.
        /// </summary>
        [DllImport("Gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn
            (int nLeftRect,  // x-coordinate of upper-left corner
            int nTopRect,  // y-coordinate of upper-left corner
            int nRightRect,  // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse,  // width of ellipse
            int nHeightEllipse  // height of ellipse
        );

    }
}
