namespace ReportEngine.Product.UserControls
{
    partial class AdvancedReportViewerControlContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ViewerControl = new AdvancedReportEngine.UserControls.AdvancedReportViewerControl();
            this.SuspendLayout();
            // 
            // ViewerControl
            // 
            this.ViewerControl.AutoSize = true;
            this.ViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewerControl.Location = new System.Drawing.Point(0, 0);
            this.ViewerControl.Name = "ViewerControl";
            this.ViewerControl.Size = new System.Drawing.Size(981, 521);
            this.ViewerControl.TabIndex = 0;
            this.ViewerControl.CloseClicked += new AdvancedReportEngine.UserControls.AdvancedReportViewerControl.ClickHandler(this.ViewerControl_CloseClicked);
            this.ViewerControl.OrderStationeryClicked += new AdvancedReportEngine.UserControls.AdvancedReportViewerControl.ClickHandler(this.ViewerControl_OrderStationeryClicked);
            this.ViewerControl.HelpClicked += new AdvancedReportEngine.UserControls.AdvancedReportViewerControl.HelpClickHandler(this.ViewerControl_HelpClicked);
            // 
            // ViewerContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ViewerControl);
            this.Name = "ViewerContainerControl";
            this.Size = new System.Drawing.Size(981, 521);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
