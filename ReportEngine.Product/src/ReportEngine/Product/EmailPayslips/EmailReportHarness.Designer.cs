namespace ReportEngine.Product.EmailPayslips
{
    partial class EmailReportHarness
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.reportViewer = new ReportEngine.UserControls.ReportViewerControl();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            this.reportViewer.Adjustments = null;
            this.reportViewer.BackColor = System.Drawing.Color.Transparent;
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportViewer.IsPrintable = false;
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new System.Drawing.Size(994, 518);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.CloseClicked += new ReportEngine.UserControls.ReportViewerControl.ClickHandler(this.reportViewer_CloseClicked);
            // 
            // EmailReportHarness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 518);
            this.Controls.Add(this.reportViewer);
            this.Name = "EmailReportHarness";
            this.Text = "EmailReportHarness";
            this.Load += new System.EventHandler(this.EmailReportHarness_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private ReportEngine.UserControls.ReportViewerControl reportViewer;
    }
}
