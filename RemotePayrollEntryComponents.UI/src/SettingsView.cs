/*
 * Runs the options screen, a strip of command buttons that passes import, export, help and support
 * actions to a SettingsPresenter and raises events for the two delete actions so a parent can
 * handle them. Import and export each lay a new IAV or EAV control over the view. That control's
 * AuthCompletedEvent returns a password and a success flag. The presenter loads the file or
 * exports only when both hold, and then the overlay is removed and the title and white background
 * come back. The presenter and both overlays share the IPayrollDao given to the constructor.
 */
namespace RemotePayrollEntryComponents.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using RemotePayrollEntryComponents.Dao;
    using RemotePayrollEntryComponents.Log;
    using RemoteEntryWebModels;

    /// <summary>
    /// SettingsView UI Component
    /// </summary>
    public class SettingsView : UserControl, ISettingsView, IRemoteEntryView
    {
        #region Fields
        /// <summary>
        /// Created in the constructor with this view, and used for exporting, loading files, the
        /// browse directory and the payroll mode.
        /// </summary>
        private SettingsPresenter _presenter;
		/// <summary>
		/// A new instance replaces this on each import, and the completion handler removes only the
		/// most recent one from Controls.
		/// </summary>
		private IAV m_iavcontrol;
		private EAV m_eavcontrol;

		bool _isDirty = false;

		private IPayrollDao _dao;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.LabelControl lblTitle;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider erpErrors;
		private DevExpress.Utils.ToolTipController ttpToolTip;
		protected DevExpress.XtraEditors.SimpleButton btnHelp;
		protected DevExpress.XtraEditors.PanelControl pnlCommands;
		protected DevExpress.XtraEditors.SimpleButton btnSupport;
		private DevExpress.XtraEditors.SimpleButton btnExport;
		private DevExpress.XtraEditors.SimpleButton btnImport;
		private System.Windows.Forms.OpenFileDialog dlgOpen;
		private DevExpress.XtraEditors.SimpleButton btnDeleteEmployee;
		private DevExpress.XtraEditors.SimpleButton btnDeleteHistory;
        #endregion

        #region Events
        public event EventHandler<PayrollPeriodSelectionChangedEventArgs> PayrollPeriodSelectionChanged;
		public event EventHandler DeleteEmployee;
		public event EventHandler DeleteHistory;
		#endregion

		#region Constructors

		/// <summary>
		/// CTOR
		/// </summary>
		/// <param name="dao"></param>
		public SettingsView(IPayrollDao dao)
        {
			this.InitializeComponent();

			// Runs after InitializeComponent so the child controls already exist when the
			// presenter is given this view.
			this._presenter = new SettingsPresenter(this, dao);
			this._dao = dao;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize Payroll View before displaying
        /// </summary>
	    public void InitView()
	    {
		    // Fonts are refreshed after the presenter has initialized the view, so whatever it set
		    // up is included.
		    this._presenter.InitView();
            Utils.RefreshFont(this);
	    }

        /// <summary>
        ///     Displays the ErrorMessage
        /// </summary>
        /// <param name="message">The Messge that needs to be displayed</param>
        public void ShowErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// Displays message to confirm an action
        /// </summary>
        /// <param name="message">message displayed to confirm</param>
        /// <param name="caption">summary of the user action</param>
        /// <param name="buttons">Yes or No?</param>
        /// <param name="icon">ignored, a question icon is always shown</param>
        /// <param name="doNotShowAgain">ignore confirmation for the remainder of the session</param>
        /// <returns></returns>
        public bool MessageBoxResult(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, out bool doNotShowAgain)
        {
            // The buttons and icon arguments are not used, because the dialog always shows Yes and
            // No with a question icon, and the result is true only for Yes.
            return CustomMessageBox.Show(message, caption, CustomMessageBox.eDialogButtons.YesNo, SystemIcons.Question.ToBitmap(), out doNotShowAgain) == DialogResult.Yes;
        }

        /// <summary>
        /// Close this view by disposing it
        /// </summary>
        /// <returns>if the close command was successful</returns>
	    public bool Close()
	    {
		    // Disposing also disposes the child controls in Controls, so the view cannot be shown
		    // again afterwards, and the result is always true.
		    this.Dispose();
			return true;
	    }

        /// <summary>
        ///     Clear all items and load data from view
        /// </summary>
        public void RefreshData()
        {
            return;
        }

		private void btnExport_Click(object sender, EventArgs e)
		{
			ShowExportAuth();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			//choose the file to import
			dlgOpen.Filter = "JSON Files (*.json)|*.json";
			dlgOpen.InitialDirectory = _presenter.GetInitialBrowseDirectory();
			// Cleared so the dialog opens with an empty file name instead of the designer default
			// "dlgOpen" or the last file chosen.
			dlgOpen.FileName = "";

			// Cancelling the dialog leaves the view unchanged and shows no overlay.
			if (dlgOpen.ShowDialog() == DialogResult.OK)
			{
				ShowImportAuth(dlgOpen.FileName);
			}
		}


        public void RaisePayrollSelectionChanged(PayrollPeriod payrollPeriod)
        {
            try
            {
                // When no handler is subscribed nothing is raised, and an exception thrown by a
                // handler is logged here rather than passed back to the caller.
                if (PayrollPeriodSelectionChanged != null)
                {
                    PayrollPeriodSelectionChanged(this, new PayrollPeriodSelectionChangedEventArgs(payrollPeriod));
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        ///     Updates if the user has access to Export functionality
        /// </summary>
        /// <param name="enabled">Has access to Export function</param>
        public void EnableExportButton(bool enabled)
        {
            this.btnExport.Enabled = enabled;
        }

        /// <summary>
        /// Launches Help Hub web page in an explorer page
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Event Arguments</param>
        private void btnSupport_Click(object sender, EventArgs e)
        {
            // The selected period and account user name are read from the DAO at the moment of the
            // click, not from state kept in this view.
            Utils.LaunchSupportHub(this._dao.SelectedPayrollPeriod, this._dao.AccountSettings.Username);
        }

        /// <summary>
        /// Launches Help guide web page in a web browser
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Utils.LaunchHelp(this._presenter.PayrollMode());
        }

        /// <summary>
        /// Each call builds a fresh overlay and subscribes to it, and the view stays gray with the
        /// title hidden until EAV_AuthCompleted runs.
        /// </summary>
        public void ShowExportAuth()
		{
			m_eavcontrol = new EAV(_dao);

			m_eavcontrol.AuthCompletedEvent += new EAV.AuthComplete(EAV_AuthCompleted);
			m_eavcontrol.InitView();
	
			m_eavcontrol.Show();
			this.Controls.Add(m_eavcontrol);
			m_eavcontrol.FillParent();
			this.BackColor = Color.Gray;
			lblTitle.Visible = false;
			// Brought to the front so it covers pnlCommands and the title, which were added to
			// Controls earlier.
			m_eavcontrol.BringToFront();
		}
		private void EAV_AuthCompleted(string password, bool authSuccess)
		{
			// Exporting needs both a successful result and a non-blank password, so success with a
			// password of "   " exports nothing, yet the overlay is still removed below.
			if( authSuccess && !String.IsNullOrWhiteSpace(password))
				this._presenter.ExportPeriod(password);

			this.Controls.Remove(m_eavcontrol);
			this.BackColor = Color.White;
			lblTitle.Visible = true;
		}


		public void ShowImportAuth(string fileName)
		{
			m_iavcontrol = new IAV( fileName, _dao );

			m_iavcontrol.AuthCompletedEvent += new IAV.AuthComplete(IAV_AuthCompletedEvent);
			m_iavcontrol.InitView( fileName );
	
			m_iavcontrol.Show();
			this.Controls.Add(m_iavcontrol);
			m_iavcontrol.FillParent();
			this.BackColor = Color.Gray;
			lblTitle.Visible = false;
			m_iavcontrol.BringToFront();
		}
		private void IAV_AuthCompletedEvent(string password, bool authSuccess)
		{
			// The path is taken from dlgOpen.FileName, not from the fileName given to
			// ShowImportAuth, so the two match only while the dialog still holds the file chosen
			// in btnImport_Click.
			if (authSuccess && !String.IsNullOrWhiteSpace(password))
				_presenter.LoadPayrollFromFile(dlgOpen.FileName, password);
			

			this.Controls.Remove(m_iavcontrol);
			this.BackColor = Color.White;
			lblTitle.Visible = true;
		}

		#region Button Handlers

		/// <summary>
		/// NOTIFY PARENT OF USER ACTION, DO NOT HANDLE LOGIC IN THIS VIEW
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteEmployee_Click(object sender, EventArgs e)
		{
			// The view passes null event arguments and does no deletion itself, and unlike
			// RaisePayrollSelectionChanged there is no null check, so a handler has to be
			// subscribed before this button is clicked.
			DeleteEmployee(this, null);
		}

		/// <summary>
		/// NOTIFY PARENT OF USER ACTION, DO NOT HANDLE LOGIC IN THIS VIEW
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteHistory_Click(object sender, EventArgs e)
		{
			// As with DeleteEmployee, the arguments are null and a handler has to be subscribed
			// first.
			DeleteHistory(this, null);
		}
		#endregion

		#endregion

		#region Form Events
		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // components holds only erpErrors and ttpToolTip, while the base class disposes the
            // panel and buttons through Controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.erpErrors = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.ttpToolTip = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlCommands = new DevExpress.XtraEditors.PanelControl();
            this.btnDeleteHistory = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteEmployee = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnSupport = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.erpErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTitle.Location = new System.Drawing.Point(25, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(802, 39);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Options";
            // 
            // erpErrors
            // 
            this.erpErrors.ContainerControl = this;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(63)))), ((int)(((byte)(72)))));
            this.pnlCommands.Appearance.Options.UseBackColor = true;
            this.pnlCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCommands.Controls.Add(this.btnDeleteHistory);
            this.pnlCommands.Controls.Add(this.btnDeleteEmployee);
            this.pnlCommands.Controls.Add(this.btnImport);
            this.pnlCommands.Controls.Add(this.btnExport);
            this.pnlCommands.Controls.Add(this.btnSupport);
            this.pnlCommands.Controls.Add(this.btnHelp);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommands.Location = new System.Drawing.Point(2, 420);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(847, 80);
            this.pnlCommands.TabIndex = 8;
            // 
            // btnDeleteHistory
            // 
            this.btnDeleteHistory.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteHistory.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteHistory.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnDeleteHistory.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDeleteHistory.Appearance.Options.UseBackColor = true;
            this.btnDeleteHistory.Appearance.Options.UseBorderColor = true;
            this.btnDeleteHistory.Appearance.Options.UseFont = true;
            this.btnDeleteHistory.Appearance.Options.UseForeColor = true;
            this.btnDeleteHistory.Appearance.Options.UseTextOptions = true;
            this.btnDeleteHistory.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnDeleteHistory.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDeleteHistory.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDeleteHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteHistory.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.DeleteHistoryButton;
            this.btnDeleteHistory.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDeleteHistory.Location = new System.Drawing.Point(255, 7);
            this.btnDeleteHistory.Name = "btnDeleteHistory";
            this.btnDeleteHistory.Size = new System.Drawing.Size(75, 70);
            this.btnDeleteHistory.TabIndex = 11;
            this.btnDeleteHistory.Text = "Delete History";
            this.btnDeleteHistory.Click += new System.EventHandler(this.btnDeleteHistory_Click);
            // 
            // btnDeleteEmployee
            // 
            this.btnDeleteEmployee.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteEmployee.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteEmployee.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnDeleteEmployee.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnDeleteEmployee.Appearance.Options.UseBackColor = true;
            this.btnDeleteEmployee.Appearance.Options.UseBorderColor = true;
            this.btnDeleteEmployee.Appearance.Options.UseFont = true;
            this.btnDeleteEmployee.Appearance.Options.UseForeColor = true;
            this.btnDeleteEmployee.Appearance.Options.UseTextOptions = true;
            this.btnDeleteEmployee.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnDeleteEmployee.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnDeleteEmployee.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDeleteEmployee.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteEmployee.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.DeleteEmployeeButton;
            this.btnDeleteEmployee.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnDeleteEmployee.Location = new System.Drawing.Point(174, 7);
            this.btnDeleteEmployee.Name = "btnDeleteEmployee";
            this.btnDeleteEmployee.Size = new System.Drawing.Size(75, 70);
            this.btnDeleteEmployee.TabIndex = 10;
            this.btnDeleteEmployee.Text = "Delete Employee";
            this.btnDeleteEmployee.Click += new System.EventHandler(this.btnDeleteEmployee_Click);
            // 
            // btnImport
            // 
            this.btnImport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnImport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnImport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnImport.Appearance.Options.UseBackColor = true;
            this.btnImport.Appearance.Options.UseBorderColor = true;
            this.btnImport.Appearance.Options.UseFont = true;
            this.btnImport.Appearance.Options.UseForeColor = true;
            this.btnImport.Appearance.Options.UseTextOptions = true;
            this.btnImport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnImport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnImport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImport.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonImport;
            this.btnImport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnImport.Location = new System.Drawing.Point(12, 7);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 70);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnExport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnExport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnExport.Appearance.Options.UseBackColor = true;
            this.btnExport.Appearance.Options.UseBorderColor = true;
            this.btnExport.Appearance.Options.UseFont = true;
            this.btnExport.Appearance.Options.UseForeColor = true;
            this.btnExport.Appearance.Options.UseTextOptions = true;
            this.btnExport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnExport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonExport;
            this.btnExport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnExport.Location = new System.Drawing.Point(93, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 70);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnSupport.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Appearance.Options.UseBackColor = true;
            this.btnSupport.Appearance.Options.UseBorderColor = true;
            this.btnSupport.Appearance.Options.UseFont = true;
            this.btnSupport.Appearance.Options.UseForeColor = true;
            this.btnSupport.Appearance.Options.UseTextOptions = true;
            this.btnSupport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnSupport.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnSupport.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSupport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSupport.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
            this.btnSupport.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnSupport.Location = new System.Drawing.Point(675, 7);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(75, 70);
            this.btnSupport.TabIndex = 4;
            this.btnSupport.Text = "Support";
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.btnHelp.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Appearance.Options.UseBackColor = true;
            this.btnHelp.Appearance.Options.UseBorderColor = true;
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.Appearance.Options.UseForeColor = true;
            this.btnHelp.Appearance.Options.UseTextOptions = true;
            this.btnHelp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnHelp.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnHelp.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.Image = global::RemotePayrollEntryComponents.UI.Properties.Resources.ButtonHelp;
            this.btnHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnHelp.Location = new System.Drawing.Point(762, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 70);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileName = "dlgOpen";
            // 
            // SettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCommands);
            this.Controls.Add(this.lblTitle);
            this.Name = "SettingsView";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.Size = new System.Drawing.Size(849, 502);
            ((System.ComponentModel.ISupportInitialize)(this.erpErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommands)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
    }
}
