namespace DaltaRen.UI.Controls
{
    partial class DemoUserControl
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
            this.ControlListBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.ControlListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ControlListBox
            // 
            this.ControlListBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.ControlListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlListBox.Location = new System.Drawing.Point(0, 0);
            this.ControlListBox.Name = "ControlListBox";
            this.ControlListBox.Size = new System.Drawing.Size(150, 150);
            this.ControlListBox.TabIndex = 0;
            // 
            // DemoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ControlListBox);
            this.Name = "DemoUserControl";
            this.Load += new System.EventHandler(this.DemoUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ControlListBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ListBoxControl ControlListBox;
    }
}
