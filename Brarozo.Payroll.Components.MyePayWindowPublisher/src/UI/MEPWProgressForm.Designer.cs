using Brarozo.Payroll.Components.MyePayWindowPublisher.UI.Properties;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.UI
{
	partial class MEPWProgressForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MEPWProgressForm));
			this.progressBar = new Brarozo.Payroll.Components.MyePayWindowPublisher.UI.ColourProgressBar();
			this.actionLabel = new System.Windows.Forms.Label();
			this.groupLabel = new System.Windows.Forms.Label();
			this.brarozoPictureBox = new System.Windows.Forms.PictureBox();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.brarozoPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// actionLabel
			// 
			this.actionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.actionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.actionLabel.Location = new System.Drawing.Point(20, 38);
			this.actionLabel.Name = "actionLabel";
			this.actionLabel.Size = new System.Drawing.Size(509, 23);
			this.actionLabel.TabIndex = 1;
			this.actionLabel.Text = "progressLabel";
			// 
			// groupLabel
			// 
			this.groupLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(143)))), ((int)(((byte)(30)))));
			this.groupLabel.Location = new System.Drawing.Point(20, 8);
			this.groupLabel.Name = "groupLabel";
			this.groupLabel.Size = new System.Drawing.Size(509, 30);
			this.groupLabel.TabIndex = 2;
			this.groupLabel.Text = "areaLabel";
			// 
			// brarozoPictureBox
			// 
			this.brarozoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.brarozoPictureBox.Image = Resources.EPWIRIS;
			this.brarozoPictureBox.Location = new System.Drawing.Point(21, 115);
			this.brarozoPictureBox.Name = "brarozoPictureBox";
			this.brarozoPictureBox.Size = new System.Drawing.Size(74, 26);
			this.brarozoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.brarozoPictureBox.TabIndex = 4;
			this.brarozoPictureBox.TabStop = false;
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.logoPictureBox.Image = Resources.EPWTitleSmall;
			this.logoPictureBox.Location = new System.Drawing.Point(333, 113);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(197, 25);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logoPictureBox.TabIndex = 3;
			this.logoPictureBox.TabStop = false;
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(163)))), ((int)(((byte)(77)))));
			this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(143)))), ((int)(((byte)(30)))));
			this.progressBar.Location = new System.Drawing.Point(21, 65);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(509, 38);
			this.progressBar.TabIndex = 0;
			this.progressBar.Value = 50;
			// 
			// MEPWProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(550, 155);
			this.Controls.Add(this.brarozoPictureBox);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.groupLabel);
			this.Controls.Add(this.actionLabel);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MEPWProgressForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Progress...";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EPWProgressForm_FormClosing);
			this.Load += new System.EventHandler(this.EPWProgressForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.brarozoPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

        private ColourProgressBar progressBar;
        private System.Windows.Forms.Label actionLabel;
		private System.Windows.Forms.Label groupLabel;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.PictureBox brarozoPictureBox;
	}
}
