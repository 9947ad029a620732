/*
 * Shows one employee as a card with name, code, department and five address lines, coloured by
 * whether the employee is a leaver, new or selected. The employee constructor routes every content
 * label's click and double-click to the base card's selection and double-click handlers, and
 * stores the employee for the refresh methods. RefreshEmployee raises _isLoading, optionally
 * copies the employee's fields into the labels with RefreshData, then recolours through
 * RefreshScreen and RefreshScreenText. RefreshCard runs only the recolouring step. Subclasses can
 * override each of the three virtual refresh steps.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using System.Drawing;

namespace RemotePayrollEntryComponents.UI
{
    public class EmployeeCardControl : CardControl
    {
        /// <summary>
        /// The employee this card shows, set only by the employee constructor and read by every
        /// refresh method, so it must be non-null before any refresh.
        /// </summary>
        protected EmployeeLeaverViewModel _employee;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraEditors.LabelControl lblAddressValue1;
        protected DevExpress.XtraEditors.LabelControl lblAddressValue2;
        protected DevExpress.XtraEditors.LabelControl lblAddressValue3;
        protected DevExpress.XtraEditors.LabelControl lblAddressValue4;
        protected DevExpress.XtraEditors.LabelControl lblCode;
        protected DevExpress.XtraEditors.LabelControl lblDepartment;
        protected DevExpress.XtraEditors.LabelControl lblCodeValue;
        protected DevExpress.XtraEditors.LabelControl lblDepartmentValue;
        protected DevExpress.XtraEditors.LabelControl lblAddressValue5;

        /// <summary>
        /// Builds the layout only: no label handlers are attached and _employee stays null, so
        /// refreshing a card made this way fails when the employee is read.
        /// </summary>
        public EmployeeCardControl()
        {
            InitializeComponent();
        }

        public EmployeeCardControl(EmployeeLeaverViewModel employee)
        {
            InitializeComponent();
            // Each label covers part of the card, so without these handlers a click on a label
            // would not select the card.
            this.lblCode.Click += new EventHandler(this.ControlSelected);
            this.lblCodeValue.Click += new EventHandler(this.ControlSelected);
            this.lblDepartment.Click += new EventHandler(this.ControlSelected);
            this.lblDepartmentValue.Click += new EventHandler(this.ControlSelected);
            this.lblAddressValue1.Click += new EventHandler(this.ControlSelected);
            this.lblAddressValue2.Click += new EventHandler(this.ControlSelected);
            this.lblAddressValue3.Click += new EventHandler(this.ControlSelected);
            this.lblAddressValue4.Click += new EventHandler(this.ControlSelected);
            this.lblAddressValue5.Click += new EventHandler(this.ControlSelected);

            this.lblCode.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblCodeValue.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblDepartment.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblDepartmentValue.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblAddressValue1.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblAddressValue2.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblAddressValue3.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblAddressValue4.DoubleClick += new EventHandler(this.ControlDoubleClicked);
            this.lblAddressValue5.DoubleClick += new EventHandler(this.ControlDoubleClicked);

            _employee = employee;
            // The same employee object also goes to the base card's Data property.
            this.Data = _employee;
        }

        /// <summary>
        /// Repaints colours without re-reading the employee, so label text keeps whatever
        /// RefreshData last wrote.
        /// </summary>
        public override void RefreshCard()
        {
            this.RefreshEmployee(false);
        }

        public void RefreshEmployee(bool refreshData)
        {
            // The flag stays raised through both steps and is cleared only after RefreshScreen
            // returns.
            _isLoading = true;

            if (refreshData)
                RefreshData();

            this.RefreshScreen();
            _isLoading = false;
        }

        protected virtual void RefreshData()
        {
            this.lblTitle.Text = _employee.Name;

            // Names longer than 20 characters are cut to 20 and given "...", so a 25-character
            // name shows as 23 characters, while a name of exactly 20 is kept whole.
            if (20 < this.lblTitle.Text.Length)
                this.lblTitle.Text = this.lblTitle.Text.Substring(0, 20) + "...";

            this.lblCodeValue.Text = _employee.Code;

            this.lblDepartmentValue.Text = _employee.Department;

            // Departments are cut at 15 instead, so "Human Resources Dept" (20 characters) becomes
            // "Human Resources...".
            if (15 < this.lblDepartmentValue.Text.Length)
                this.lblDepartmentValue.Text = this.lblDepartmentValue.Text.Substring(0, 15) + "...";

            this.lblAddressValue1.Text = _employee.Address1;
            this.lblAddressValue2.Text = _employee.Address2;
            this.lblAddressValue3.Text = _employee.Address3;
            this.lblAddressValue4.Text = _employee.Address4;
            // The fifth address label holds the postcode, not a fifth address line.
            this.lblAddressValue5.Text = _employee.PostCode;
        }

        protected virtual void RefreshScreen()
        {
            // Defaults are for an ordinary, unselected employee; the title text then takes the
            // code caption's current colour.
            Color titleTextColour = this.lblCode.ForeColor;
            Color titleBackColour = Colours.RPEDarkWhite;
            Color textColour = Colours.RPEBlack;

            Color backColour = Colours.RPESilver;
            Color contentBackColour = Colours.RPELightWhite;

            // Leaver is checked first, so an employee flagged both leaver and new is painted as a
            // leaver.
            if (_employee.IsLeaver)
            {
                textColour = Colours.LeaverRed;

                if (this.IsSelected)
                {
                    titleTextColour = Colours.RPEWhite;
                    titleBackColour = Colours.LeaverSelected;
                    backColour = Colours.LeaverSelected;
                }
                else
                {
                    titleTextColour = Colours.RPEWhite;
                    titleBackColour = Colours.LeaverRed;
                    // Unselected, the card's border colour matches the red text; selected, both
                    // header and border switch to the selected shade while the text stays red.
                    backColour = textColour;
                }
            }
            else if (_employee.IsNew)
            {
                textColour = Colours.NewEmployeeGreen;

                if (this.IsSelected)
                {
                    titleTextColour = Colours.RPEWhite;
                    titleBackColour = Colours.NewEmployeeSelected;
                    backColour = Colours.NewEmployeeSelected;
                }
                else
                {
                    titleTextColour = Colours.RPEWhite;
                    titleBackColour = Colours.NewEmployeeGreen;
                    backColour = textColour;
                }
            }
            else if (this.IsSelected)
            {
                titleBackColour = Colours.SelectedCard;
                backColour = Colours.SelectedCard;
            }

            // Each colour is compared before assignment, so a property is set only when its colour
            // differs.
            if (this.lblTitle.ForeColor != titleTextColour)
                this.lblTitle.ForeColor = titleTextColour;

            if (this.lblClose.ForeColor != titleTextColour)
                this.lblClose.ForeColor = titleTextColour;

            if (this.pnlHeader.BackColor != titleBackColour)
                this.pnlHeader.BackColor = titleBackColour;

            // The content panel is always the light background whatever the employee's state.
            if (this.pnlContent.BackColor != contentBackColour)
                this.pnlContent.BackColor = contentBackColour;

            if (this.BackColor != backColour)
                this.BackColor = backColour;

            RefreshScreenText(textColour);
        }

        /// <summary>
        /// Only the value labels are recoloured; the Code and Department captions keep their
        /// designer colours.
        /// </summary>
        protected virtual void RefreshScreenText(Color textColour)
        {
            this.lblCodeValue.ForeColor = textColour;
            this.lblDepartmentValue.ForeColor = textColour;
            this.lblAddressValue1.ForeColor = textColour;
            this.lblAddressValue2.ForeColor = textColour;
            this.lblAddressValue3.ForeColor = textColour;
            this.lblAddressValue4.ForeColor = textColour;
            this.lblAddressValue5.ForeColor = textColour;
        }

        /// <summary>
        /// Selection runs before deletion, so the card is already selected when the deletion event
        /// is raised.
        /// </summary>
        protected override void CloseClick(object sender, EventArgs e)
        {
            // fire our normal selection event
            ControlSelected(sender, e);

            // now fire our deletion event - this is so we get a change to say no if eg the
            // employee is not empty
            ControlDeleted(sender, e);
        }

        /// <summary>
        /// Whether the card can be closed is simply the close label's visibility.
        /// </summary>
        public bool AllowClose
        {
            get { return this.lblClose.Visible; }
            set { this.lblClose.Visible = value; }
        }

        /// <summary>
        /// Write-only; here it only toggles AllowClose, and subclasses may widen what editing
        /// switches on.
        /// </summary>
        public virtual bool AllowEdit
        {
            set { AllowClose = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDepartmentValue = new DevExpress.XtraEditors.LabelControl();
            this.lblCodeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblDepartment = new DevExpress.XtraEditors.LabelControl();
            this.lblCode = new DevExpress.XtraEditors.LabelControl();
            this.lblAddressValue1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAddressValue2 = new DevExpress.XtraEditors.LabelControl();
            this.lblAddressValue3 = new DevExpress.XtraEditors.LabelControl();
            this.lblAddressValue4 = new DevExpress.XtraEditors.LabelControl();
            this.lblAddressValue5 = new DevExpress.XtraEditors.LabelControl();
            this.pnlHeader.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(17, 5);
            this.lblTitle.Size = new System.Drawing.Size(214, 20);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lblAddressValue5);
            this.pnlContent.Controls.Add(this.lblAddressValue4);
            this.pnlContent.Controls.Add(this.lblAddressValue3);
            this.pnlContent.Controls.Add(this.lblAddressValue2);
            this.pnlContent.Controls.Add(this.lblAddressValue1);
            this.pnlContent.Controls.Add(this.lblDepartmentValue);
            this.pnlContent.Controls.Add(this.lblCodeValue);
            this.pnlContent.Controls.Add(this.lblDepartment);
            this.pnlContent.Controls.Add(this.lblCode);
            this.pnlContent.Location = new System.Drawing.Point(1, 33);
            // 
            // lblDepartmentValue
            // 
            this.lblDepartmentValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepartmentValue.Appearance.ForeColor = Colours.RPEBlack;
            this.lblDepartmentValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDepartmentValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDepartmentValue.Location = new System.Drawing.Point(17, 87);
            this.lblDepartmentValue.Name = "lblDepartmentValue";
            this.lblDepartmentValue.Size = new System.Drawing.Size(154, 20);
            this.lblDepartmentValue.TabIndex = 14;
            this.lblDepartmentValue.Text = "Department";
            // 
            // lblCodeValue
            // 
            this.lblCodeValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeValue.Appearance.ForeColor = Colours.RPEBlack;
            this.lblCodeValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCodeValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCodeValue.Location = new System.Drawing.Point(17, 35);
            this.lblCodeValue.Name = "lblCodeValue";
            this.lblCodeValue.Size = new System.Drawing.Size(154, 20);
            this.lblCodeValue.TabIndex = 13;
            this.lblCodeValue.Text = "12345";
            // 
            // lblDepartment
            // 
            this.lblDepartment.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepartment.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblDepartment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDepartment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDepartment.Location = new System.Drawing.Point(17, 64);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(92, 20);
            this.lblDepartment.TabIndex = 12;
            this.lblDepartment.Text = "Department";
            // 
            // lblCode
            // 
            this.lblCode.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCode.Appearance.ForeColor = Colours.RPEDimGray;
            this.lblCode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCode.Location = new System.Drawing.Point(17, 14);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(92, 20);
            this.lblCode.TabIndex = 11;
            this.lblCode.Text = "Code";
            // 
            // lblAddressValue1
            // 
            this.lblAddressValue1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressValue1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblAddressValue1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAddressValue1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddressValue1.Location = new System.Drawing.Point(139, 14);
            this.lblAddressValue1.Name = "lblAddressValue1";
            this.lblAddressValue1.Size = new System.Drawing.Size(113, 20);
            this.lblAddressValue1.TabIndex = 16;
            this.lblAddressValue1.Text = "12345";
            // 
            // lblAddressValue2
            // 
            this.lblAddressValue2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressValue2.Appearance.ForeColor = Colours.RPEBlack;
            this.lblAddressValue2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAddressValue2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddressValue2.Location = new System.Drawing.Point(139, 32);
            this.lblAddressValue2.Name = "lblAddressValue2";
            this.lblAddressValue2.Size = new System.Drawing.Size(113, 20);
            this.lblAddressValue2.TabIndex = 17;
            this.lblAddressValue2.Text = "12345";
            // 
            // lblAddressValue3
            // 
            this.lblAddressValue3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressValue3.Appearance.ForeColor = Colours.RPEBlack;
            this.lblAddressValue3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAddressValue3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddressValue3.Location = new System.Drawing.Point(139, 50);
            this.lblAddressValue3.Name = "lblAddressValue3";
            this.lblAddressValue3.Size = new System.Drawing.Size(113, 20);
            this.lblAddressValue3.TabIndex = 18;
            this.lblAddressValue3.Text = "12345";
            // 
            // lblAddressValue4
            // 
            this.lblAddressValue4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressValue4.Appearance.ForeColor = Colours.RPEBlack;
            this.lblAddressValue4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAddressValue4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddressValue4.Location = new System.Drawing.Point(139, 68);
            this.lblAddressValue4.Name = "lblAddressValue4";
            this.lblAddressValue4.Size = new System.Drawing.Size(113, 20);
            this.lblAddressValue4.TabIndex = 19;
            this.lblAddressValue4.Text = "12345";
            // 
            // lblAddressValue5
            // 
            this.lblAddressValue5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddressValue5.Appearance.ForeColor = Colours.RPEBlack;
            this.lblAddressValue5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAddressValue5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddressValue5.Location = new System.Drawing.Point(139, 87);
            this.lblAddressValue5.Name = "lblAddressValue5";
            this.lblAddressValue5.Size = new System.Drawing.Size(113, 20);
            this.lblAddressValue5.TabIndex = 20;
            this.lblAddressValue5.Text = "12345";
            // 
            // EmployeeCardControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Colours.RPESilver;
            this.Name = "EmployeeCardControl";
            this.pnlHeader.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
