// Stand-in for the AdvancedReportEngine's viewer control: shows the prepared report's viewer under a
// toolbar whose buttons raise the control's click events.
using System.Windows.Forms;
using ReportEngine.Common.ReportClasses.Base;

namespace AdvancedReportEngine.UserControls
{
    public class AdvancedReportViewerControl : UserControl
    {
        public delegate void ClickHandler();
        public delegate void HelpClickHandler();

        public event ClickHandler CloseClicked;
        public event ClickHandler OrderStationeryClicked;
        public event HelpClickHandler HelpClicked;

        private Engine engine;

        public AdvancedReportViewerControl()
        {
            var toolBar = new ToolStrip { Dock = DockStyle.Top };
            toolBar.Items.Add("Close", null, (s, e) => { if (CloseClicked != null) CloseClicked(); });
            toolBar.Items.Add("Order Stationery", null, (s, e) => { if (OrderStationeryClicked != null) OrderStationeryClicked(); });
            toolBar.Items.Add("Help", null, (s, e) => { if (HelpClicked != null) HelpClicked(); });
            Controls.Add(toolBar);
        }

        /// <summary>Takes the viewer of the engine that prepared <paramref name="report"/>.</summary>
        public void Initialise(IReport report)
        {
            engine = (Engine)((AbstractReport)report).AdvancedReportEngine;
            engine.Viewer.Dock = DockStyle.Fill;
            Controls.Add(engine.Viewer);
            engine.Viewer.BringToFront();
        }

        public void RefreshReport()
        {
            engine.Viewer.Visible = true;
            engine.Viewer.RefreshReport();
        }
    }
}
