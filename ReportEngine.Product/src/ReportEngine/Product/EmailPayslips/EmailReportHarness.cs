/*
 * Window that hosts a report viewer for one report. The viewer is shown when the window loads, and
 * its close button closes the window. When a print or export completes, ReportActionComplete is
 * raised and focus returns to the window.
 */
using System;
using System.Windows.Forms;
using ReportEngine.Common.ReportClasses.Base;

namespace ReportEngine.Product.EmailPayslips
{
    public partial class EmailReportHarness : Form
    {
        public event EventHandler ReportActionComplete;
        AbstractReport Report;

        public EmailReportHarness(AbstractReport report)
        {
            InitializeComponent();
            Report = report;
            reportViewer.Initialise(Report, null, null);
            reportViewer.PrintComplete += reportViewer_ActionComplete;
            reportViewer.ExportComplete += reportViewer_ActionComplete;
        }

        private void reportViewer_ActionComplete()
        {
            // Checked because no handler may be attached.
            if (ReportActionComplete != null)
            {
                ReportActionComplete(this, EventArgs.Empty);
            }
            this.Focus();
        }

        private void EmailReportHarness_Load(object sender, EventArgs e)
        {
            reportViewer.ShowReport();
        }

        private void reportViewer_CloseClicked()
        {
            this.Close();
        }
    }
}
