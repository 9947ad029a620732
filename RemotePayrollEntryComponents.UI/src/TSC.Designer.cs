namespace RemotePayrollEntryComponents.UI
{
    partial class TSC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grpTemplateSettings = new System.Windows.Forms.GroupBox();
            this.chkDisplaySubTotals = new System.Windows.Forms.CheckBox();
            this.lblDisplayOrder = new System.Windows.Forms.Label();
            this.cboGrouping = new System.Windows.Forms.ComboBox();
            this.cboDisplayOrder = new System.Windows.Forms.ComboBox();
            this.grpInputDataSettings = new System.Windows.Forms.GroupBox();
            this.grpColumnProperties = new System.Windows.Forms.GroupBox();
            this.txtMaxValue = new RemotePayrollEntryComponents.UI.Timesheet_Configuration.NumericTextBox();
            this.chkVariableRate = new System.Windows.Forms.CheckBox();
            this.cboOverwriteAppend = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.lbSelectedFields = new System.Windows.Forms.ListView();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.lblSelectedFields = new System.Windows.Forms.Label();
            this.lblAvailableFields = new System.Windows.Forms.Label();
            this.tvAvailableFields = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpEmailReminder = new System.Windows.Forms.GroupBox();
            this.numDaysBeforeDue = new System.Windows.Forms.NumericUpDown();
            this.lblDaysBeforeDue = new System.Windows.Forms.Label();
            this.lblEnableEmailReminders = new System.Windows.Forms.Label();
            this.chkEnableEmailReminders = new System.Windows.Forms.CheckBox();
            this.grpTemplateSettings.SuspendLayout();
            this.grpInputDataSettings.SuspendLayout();
            this.grpColumnProperties.SuspendLayout();
            this.grpEmailReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDaysBeforeDue)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTemplateSettings
            // 
            this.grpTemplateSettings.Controls.Add(this.chkDisplaySubTotals);
            this.grpTemplateSettings.Controls.Add(this.lblDisplayOrder);
            this.grpTemplateSettings.Controls.Add(this.cboGrouping);
            this.grpTemplateSettings.Controls.Add(this.cboDisplayOrder);
            this.grpTemplateSettings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTemplateSettings.Location = new System.Drawing.Point(6, 5);
            this.grpTemplateSettings.Name = "grpTemplateSettings";
            this.grpTemplateSettings.Size = new System.Drawing.Size(393, 76);
            this.grpTemplateSettings.TabIndex = 0;
            this.grpTemplateSettings.TabStop = false;
            this.grpTemplateSettings.Text = "Template Settings";
            // 
            // chkDisplaySubTotals
            // 
            this.chkDisplaySubTotals.AutoSize = true;
            this.chkDisplaySubTotals.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDisplaySubTotals.Location = new System.Drawing.Point(17, 51);
            this.chkDisplaySubTotals.Name = "chkDisplaySubTotals";
            this.chkDisplaySubTotals.Size = new System.Drawing.Size(126, 19);
            this.chkDisplaySubTotals.TabIndex = 3;
            this.chkDisplaySubTotals.Text = "Display Sub-totals";
            this.chkDisplaySubTotals.UseVisualStyleBackColor = true;
            this.chkDisplaySubTotals.CheckedChanged += new System.EventHandler(this.chkDisplaySubTotals_CheckedChanged);
            // 
            // lblDisplayOrder
            // 
            this.lblDisplayOrder.AutoSize = true;
            this.lblDisplayOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayOrder.Location = new System.Drawing.Point(14, 25);
            this.lblDisplayOrder.Name = "lblDisplayOrder";
            this.lblDisplayOrder.Size = new System.Drawing.Size(82, 15);
            this.lblDisplayOrder.TabIndex = 1;
            this.lblDisplayOrder.Text = "Display Order";
            // 
            // cboGrouping
            // 
            this.cboGrouping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGrouping.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboGrouping.FormattingEnabled = true;
            this.cboGrouping.Location = new System.Drawing.Point(264, 22);
            this.cboGrouping.Name = "cboGrouping";
            this.cboGrouping.Size = new System.Drawing.Size(121, 23);
            this.cboGrouping.TabIndex = 2;
            this.cboGrouping.DropDown += new System.EventHandler(this.cboGrouping_DropDown);
            this.cboGrouping.SelectedIndexChanged += new System.EventHandler(this.cboGrouping_SelectedIndexChanged);
            // 
            // cboDisplayOrder
            // 
            this.cboDisplayOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDisplayOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDisplayOrder.FormattingEnabled = true;
            this.cboDisplayOrder.Location = new System.Drawing.Point(107, 22);
            this.cboDisplayOrder.Name = "cboDisplayOrder";
            this.cboDisplayOrder.Size = new System.Drawing.Size(121, 23);
            this.cboDisplayOrder.TabIndex = 1;
            this.cboDisplayOrder.DropDown += new System.EventHandler(this.cboDisplayOrder_DropDown);
            this.cboDisplayOrder.SelectedIndexChanged += new System.EventHandler(this.cboDisplayOrder_SelectedIndexChanged);
            // 
            // grpInputDataSettings
            // 
            this.grpInputDataSettings.Controls.Add(this.grpColumnProperties);
            this.grpInputDataSettings.Controls.Add(this.btnDown);
            this.grpInputDataSettings.Controls.Add(this.lbSelectedFields);
            this.grpInputDataSettings.Controls.Add(this.btnLeft);
            this.grpInputDataSettings.Controls.Add(this.btnUp);
            this.grpInputDataSettings.Controls.Add(this.btnRight);
            this.grpInputDataSettings.Controls.Add(this.lblSelectedFields);
            this.grpInputDataSettings.Controls.Add(this.lblAvailableFields);
            this.grpInputDataSettings.Controls.Add(this.tvAvailableFields);
            this.grpInputDataSettings.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInputDataSettings.Location = new System.Drawing.Point(6, 84);
            this.grpInputDataSettings.Name = "grpInputDataSettings";
            this.grpInputDataSettings.Size = new System.Drawing.Size(720, 336);
            this.grpInputDataSettings.TabIndex = 2;
            this.grpInputDataSettings.TabStop = false;
            this.grpInputDataSettings.Text = "Input Data Settings";
            // 
            // grpColumnProperties
            // 
            this.grpColumnProperties.Controls.Add(this.txtMaxValue);
            this.grpColumnProperties.Controls.Add(this.chkVariableRate);
            this.grpColumnProperties.Controls.Add(this.cboOverwriteAppend);
            this.grpColumnProperties.Controls.Add(this.label1);
            this.grpColumnProperties.Controls.Add(this.lblMaxValue);
            this.grpColumnProperties.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpColumnProperties.Location = new System.Drawing.Point(480, 22);
            this.grpColumnProperties.Name = "grpColumnProperties";
            this.grpColumnProperties.Size = new System.Drawing.Size(229, 104);
            this.grpColumnProperties.TabIndex = 7;
            this.grpColumnProperties.TabStop = false;
            this.grpColumnProperties.Text = "Column Properties";
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.AllowSpace = false;
            this.txtMaxValue.Location = new System.Drawing.Point(126, 19);
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.Size = new System.Drawing.Size(88, 21);
            this.txtMaxValue.TabIndex = 1;
            this.txtMaxValue.Leave += new System.EventHandler(this.txtMaxValue_Leave);
            // 
            // chkVariableRate
            // 
            this.chkVariableRate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkVariableRate.Location = new System.Drawing.Point(16, 76);
            this.chkVariableRate.Name = "chkVariableRate";
            this.chkVariableRate.Size = new System.Drawing.Size(147, 16);
            this.chkVariableRate.TabIndex = 3;
            this.chkVariableRate.Text = "Variable Rate Column";
            this.chkVariableRate.UseVisualStyleBackColor = true;
            this.chkVariableRate.CheckedChanged += new System.EventHandler(this.chkVariableRate_CheckedChanged);
            // 
            // cboOverwriteAppend
            // 
            this.cboOverwriteAppend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOverwriteAppend.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOverwriteAppend.FormattingEnabled = true;
            this.cboOverwriteAppend.Location = new System.Drawing.Point(126, 47);
            this.cboOverwriteAppend.Name = "cboOverwriteAppend";
            this.cboOverwriteAppend.Size = new System.Drawing.Size(88, 23);
            this.cboOverwriteAppend.TabIndex = 2;
            this.cboOverwriteAppend.DropDown += new System.EventHandler(this.cboOverwriteAppend_DropDown);
            this.cboOverwriteAppend.SelectedIndexChanged += new System.EventHandler(this.cboOverwriteAppend_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Overwrite/append";
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.AutoSize = true;
            this.lblMaxValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxValue.Location = new System.Drawing.Point(16, 24);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new System.Drawing.Size(93, 15);
            this.lblMaxValue.TabIndex = 0;
            this.lblMaxValue.Text = "Maximum Value";
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.White;
            this.btnDown.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowDown;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDown.Location = new System.Drawing.Point(449, 72);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(25, 25);
            this.btnDown.TabIndex = 6;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lbSelectedFields
            // 
            this.lbSelectedFields.AllowDrop = true;
            this.lbSelectedFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSelectedFields.HideSelection = false;
            this.lbSelectedFields.LabelEdit = true;
            this.lbSelectedFields.Location = new System.Drawing.Point(253, 41);
            this.lbSelectedFields.MultiSelect = false;
            this.lbSelectedFields.Name = "lbSelectedFields";
            this.lbSelectedFields.Size = new System.Drawing.Size(190, 288);
            this.lbSelectedFields.TabIndex = 4;
            this.lbSelectedFields.UseCompatibleStateImageBehavior = false;
            this.lbSelectedFields.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lbSelectedFields_AfterLabelEdit);
            this.lbSelectedFields.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lbSelectedFields_ItemSelectionChanged);
            this.lbSelectedFields.SelectedIndexChanged += new System.EventHandler(this.lbSelectedFields_SelectedIndexChanged);
            this.lbSelectedFields.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbSelectedFields_DragDrop);
            this.lbSelectedFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.lbSelectedFields_DragEnter);
            this.lbSelectedFields.DoubleClick += new System.EventHandler(this.lbSelectedFields_DoubleClick);
            this.lbSelectedFields.Enter += new System.EventHandler(this.lbSelectedFields_Enter);
            this.lbSelectedFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbSelectedFields_MouseDown);
            this.lbSelectedFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbSelectedFields_MouseMove);
            // 
            // btnLeft
            // 
            this.btnLeft.BackColor = System.Drawing.Color.White;
            this.btnLeft.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowLeftTransparent;
            this.btnLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLeft.Location = new System.Drawing.Point(222, 72);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(25, 25);
            this.btnLeft.TabIndex = 3;
            this.btnLeft.UseVisualStyleBackColor = false;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.White;
            this.btnUp.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowUp;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnUp.Location = new System.Drawing.Point(449, 41);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(25, 25);
            this.btnUp.TabIndex = 5;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRight
            // 
            this.btnRight.BackColor = System.Drawing.Color.White;
            this.btnRight.BackgroundImage = global::RemotePayrollEntryComponents.UI.Properties.Resources.ArrowRightTransparent;
            this.btnRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRight.Location = new System.Drawing.Point(222, 41);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(25, 25);
            this.btnRight.TabIndex = 2;
            this.btnRight.UseVisualStyleBackColor = false;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // lblSelectedFields
            // 
            this.lblSelectedFields.AutoSize = true;
            this.lblSelectedFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedFields.Location = new System.Drawing.Point(250, 22);
            this.lblSelectedFields.Name = "lblSelectedFields";
            this.lblSelectedFields.Size = new System.Drawing.Size(92, 15);
            this.lblSelectedFields.TabIndex = 0;
            this.lblSelectedFields.Text = "Selected Fields";
            // 
            // lblAvailableFields
            // 
            this.lblAvailableFields.AutoSize = true;
            this.lblAvailableFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvailableFields.Location = new System.Drawing.Point(23, 22);
            this.lblAvailableFields.Name = "lblAvailableFields";
            this.lblAvailableFields.Size = new System.Drawing.Size(93, 15);
            this.lblAvailableFields.TabIndex = 0;
            this.lblAvailableFields.Text = "Available Fields";
            // 
            // tvAvailableFields
            // 
            this.tvAvailableFields.AllowDrop = true;
            this.tvAvailableFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvAvailableFields.Location = new System.Drawing.Point(26, 41);
            this.tvAvailableFields.Name = "tvAvailableFields";
            this.tvAvailableFields.Size = new System.Drawing.Size(190, 288);
            this.tvAvailableFields.TabIndex = 1;
            this.tvAvailableFields.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvAvailableFields_ItemDrag);
            this.tvAvailableFields.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvAvailableFields_AfterSelect);
            this.tvAvailableFields.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvAvailableFields_NodeMouseDoubleClick);
            this.tvAvailableFields.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvAvailableFields_DragDrop);
            this.tvAvailableFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvAvailableFields_DragEnter);
            this.tvAvailableFields.Enter += new System.EventHandler(this.tvAvailableFields_Enter);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(651, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(489, 426);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(570, 426);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpEmailReminder
            // 
            this.grpEmailReminder.Controls.Add(this.numDaysBeforeDue);
            this.grpEmailReminder.Controls.Add(this.lblDaysBeforeDue);
            this.grpEmailReminder.Controls.Add(this.lblEnableEmailReminders);
            this.grpEmailReminder.Controls.Add(this.chkEnableEmailReminders);
            this.grpEmailReminder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpEmailReminder.Location = new System.Drawing.Point(405, 5);
            this.grpEmailReminder.Name = "grpEmailReminder";
            this.grpEmailReminder.Size = new System.Drawing.Size(321, 76);
            this.grpEmailReminder.TabIndex = 1;
            this.grpEmailReminder.TabStop = false;
            this.grpEmailReminder.Text = "Email Reminder";
            // 
            // numDaysBeforeDue
            // 
            this.numDaysBeforeDue.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.numDaysBeforeDue.Enabled = false;
            this.numDaysBeforeDue.Location = new System.Drawing.Point(212, 51);
            this.numDaysBeforeDue.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numDaysBeforeDue.Name = "numDaysBeforeDue";
            this.numDaysBeforeDue.ReadOnly = true;
            this.numDaysBeforeDue.Size = new System.Drawing.Size(37, 21);
            this.numDaysBeforeDue.TabIndex = 1;
            this.numDaysBeforeDue.ValueChanged += new System.EventHandler(this.numDaysBeforeDue_ValueChanged);
            // 
            // lblDaysBeforeDue
            // 
            this.lblDaysBeforeDue.AutoSize = true;
            this.lblDaysBeforeDue.Enabled = false;
            this.lblDaysBeforeDue.Location = new System.Drawing.Point(21, 51);
            this.lblDaysBeforeDue.Name = "lblDaysBeforeDue";
            this.lblDaysBeforeDue.Size = new System.Drawing.Size(162, 15);
            this.lblDaysBeforeDue.TabIndex = 2;
            this.lblDaysBeforeDue.Text = "Days Before Timesheet Due";
            // 
            // lblEnableEmailReminders
            // 
            this.lblEnableEmailReminders.AutoSize = true;
            this.lblEnableEmailReminders.Location = new System.Drawing.Point(21, 25);
            this.lblEnableEmailReminders.Name = "lblEnableEmailReminders";
            this.lblEnableEmailReminders.Size = new System.Drawing.Size(146, 15);
            this.lblEnableEmailReminders.TabIndex = 1;
            this.lblEnableEmailReminders.Text = "Enable Email Reminders";
            this.lblEnableEmailReminders.Click += new System.EventHandler(this.lblEnableEmailReminders_Click);
            // 
            // chkEnableEmailReminders
            // 
            this.chkEnableEmailReminders.AutoSize = true;
            this.chkEnableEmailReminders.Location = new System.Drawing.Point(212, 25);
            this.chkEnableEmailReminders.Name = "chkEnableEmailReminders";
            this.chkEnableEmailReminders.Size = new System.Drawing.Size(15, 14);
            this.chkEnableEmailReminders.TabIndex = 0;
            this.chkEnableEmailReminders.UseVisualStyleBackColor = true;
            this.chkEnableEmailReminders.CheckedChanged += new System.EventHandler(this.EmailReminders_CheckedChanged);
            // 
            // TSC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEmailReminder);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpInputDataSettings);
            this.Controls.Add(this.grpTemplateSettings);
            this.Name = "TSC";
            this.Size = new System.Drawing.Size(733, 458);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TSC_KeyDown);
            this.grpTemplateSettings.ResumeLayout(false);
            this.grpTemplateSettings.PerformLayout();
            this.grpInputDataSettings.ResumeLayout(false);
            this.grpInputDataSettings.PerformLayout();
            this.grpColumnProperties.ResumeLayout(false);
            this.grpColumnProperties.PerformLayout();
            this.grpEmailReminder.ResumeLayout(false);
            this.grpEmailReminder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDaysBeforeDue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTemplateSettings;
        private System.Windows.Forms.Label lblDisplayOrder;
        private System.Windows.Forms.ComboBox cboDisplayOrder;
        private System.Windows.Forms.ComboBox cboGrouping;
        private System.Windows.Forms.CheckBox chkDisplaySubTotals;
        private System.Windows.Forms.GroupBox grpInputDataSettings;
        private System.Windows.Forms.Label lblSelectedFields;
        private System.Windows.Forms.Label lblAvailableFields;
        private System.Windows.Forms.TreeView tvAvailableFields;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.ListView lbSelectedFields;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.GroupBox grpColumnProperties;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMaxValue;
        private System.Windows.Forms.CheckBox chkVariableRate;
        private System.Windows.Forms.ComboBox cboOverwriteAppend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSave;
        private RemotePayrollEntryComponents.UI.Timesheet_Configuration.NumericTextBox txtMaxValue;
        private System.Windows.Forms.GroupBox grpEmailReminder;
        private System.Windows.Forms.NumericUpDown numDaysBeforeDue;
        private System.Windows.Forms.Label lblDaysBeforeDue;
        private System.Windows.Forms.Label lblEnableEmailReminders;
        private System.Windows.Forms.CheckBox chkEnableEmailReminders;
    }
}
