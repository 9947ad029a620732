// Stand-in for Microsoft.Reporting.WinForms (ReportViewer): the viewer control, a plain panel with a
// toolbar ("ReportToolBar" holding a ToolStrip) over a read-only text view of the rendered report.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly Panel toolBar = new Panel { Name = "ReportToolBar", Dock = DockStyle.Top, Height = 25 };
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
        private PageSettings pageSettings;

        public ReportViewer()
        {
            toolBar.Controls.Add(new ToolStrip { Dock = DockStyle.Fill });
            Controls.Add(view);
            Controls.Add(toolBar);
            PrinterSettings = new PrinterSettings();
            Reset();
        }

        public LocalReport LocalReport { get; private set; }
        public PrinterSettings PrinterSettings { get; set; }
        public ZoomMode ZoomMode { get; set; }
        public DisplayMode DisplayMode { get; private set; }

        public bool ShowToolBar
        {
            get { return toolBar.Visible; }
            set { toolBar.Visible = value; }
        }

        /// <summary>
        /// These flags only store a value in this stub; in ReportViewer they show or hide parts of
        /// the toolbar.
        /// </summary>
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowZoomControl { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowPromptAreaButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }
        public bool ShowBackButton { get; set; }
        public bool ShowDocumentMapButton { get; set; }

        public event RenderingCompleteEventHandler RenderingComplete;
        public event ReportErrorEventHandler ReportError;
        public event ExportEventHandler ReportExport;

        /// <summary>Drops the report and page settings for a new, empty LocalReport.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            pageSettings = null;
            view.Text = "";
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            // Only stores the mode; ReportViewer also switches its view to print layout.
            DisplayMode = mode;
        }

        public PageSettings GetPageSettings()
        {
            if (pageSettings == null)
            {
                var defaults = LocalReport.GetDefaultPageSettings();
                pageSettings = new PageSettings(PrinterSettings) { PaperSize = defaults.PaperSize, Margins = defaults.Margins, Landscape = defaults.IsLandscape };
            }
            return pageSettings;
        }

        public void SetPageSettings(PageSettings settings)
        {
            pageSettings = settings;
        }

        /// <summary>Renders the report into the view; raises RenderingComplete, or ReportError on failure.</summary>
        public void RefreshReport()
        {
            try
            {
                // Renders at once on the calling thread; ReportViewer processes the report in the
                // background and raises RenderingComplete when it is done.
                view.Text = string.Join(Environment.NewLine, Renderer().Lines());
                if (RenderingComplete != null)
                    RenderingComplete(this, new RenderingCompleteEventArgs());
            }
            catch (Exception exception)
            {
                var args = new ReportErrorEventArgs(exception);
                if (ReportError != null)
                    ReportError(this, args);
                // The message is shown whether or not a handler sets Handled; ReportViewer shows
                // it only when Handled stays false.
                view.Text = exception.Message;
            }
        }

        /// <summary>Shows the print dialog and prints the rendered text on the chosen printer.</summary>
        public DialogResult PrintDialog(PrinterSettings printerSettings)
        {
            using (var dialog = new System.Windows.Forms.PrintDialog { PrinterSettings = printerSettings, UseEXDialog = true })
            {
                var result = dialog.ShowDialog(this);
                if (result != DialogResult.OK)
                    return result;
                var lines = Renderer().Lines();
                var next = 0;
                using (var document = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = GetPageSettings() })
                {
                    document.PrintPage += (sender, e) =>
                    {
                        var y = (float)e.MarginBounds.Top;
                        for (; next < lines.Count && y + view.Font.Height <= e.MarginBounds.Bottom; next++, y += view.Font.Height)
                            e.Graphics.DrawString(lines[next].Replace("\t", "  "), view.Font, Brushes.Black, e.MarginBounds.Left, y);
                        e.HasMorePages = next < lines.Count;
                    };
                    document.Print();
                }
                return result;
            }
        }

        private PlainRenderer Renderer()
        {
            return new PlainRenderer(LocalReport.Title, LocalReport.ParameterLines(), LocalReport.BoundTables(), LocalReport.GetDefaultPageSettings());
        }
    }
}
