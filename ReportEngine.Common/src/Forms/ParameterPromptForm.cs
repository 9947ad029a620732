/*
 * Shows a modal dialog that lets the user step through a DynamicParameters collection and set a
 * value for each entry, checking it against the parameter's bounds before storing it back as text.
 * The list box drives the flow: each selection change first saves the editors into the previously
 * selected parameter (tracked by workingIndex), then loads the new one into Parm and calls
 * SetInputStates to show a single editor prefilled from the amended value or the default. Leaving
 * an editor or changing the combo selection also saves into the current parameter. OK saves once
 * more, fills blanks from defaults or the first range value, and closes only when every required
 * parameter has a value; OK and Cancel both assign the collection to ReturnedParms1 before
 * closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.Forms
{
    /// <summary>
    /// Summary description for ParameterPromptForm.
    /// </summary>
    public class ParameterPromptForm : System.Windows.Forms.Form
    {
        #region Fields (7)



        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.DateTimePicker dteValueEntered;
        private System.Windows.Forms.ComboBox cboValueEntered;
        private System.Windows.Forms.TextBox txtValueEntered;
        private System.Windows.Forms.ListBox lstParameters;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// Assigned from Parms when OK succeeds and when Cancel is pressed; callers read the result
        /// from here.
        /// </summary>
        public ReportEngine.Common.Utilities.DynamicParameters ReturnedParms1;
        /// <summary>
        /// Collection being edited; SaveParameterValue writes each edited entry back into its slot.
        /// </summary>
        private ReportEngine.Common.Utilities.DynamicParameters Parms;
        /// <summary>
        /// Parameter the editors currently reflect; both the list selection handler and
        /// SaveParameterValue reassign it.
        /// </summary>
        private ReportEngine.Common.Utilities.DynamicParameter Parm;
        /// <summary>
        /// Index of the parameter whose value the editors hold, so a list change can save into the
        /// old entry before switching to the new one.
        /// </summary>
        private int workingIndex;
        /// <summary>
        /// True while the Load handler fills the list, so the first selection change skips saving
        /// editors that hold nothing yet.
        /// </summary>
        private bool FormLoading;
        private System.Windows.Forms.NumericUpDown nudValueEntered;
        private System.Windows.Forms.CheckBox chkUseDefaults;
        private System.Windows.Forms.Label lblParamValueDesc;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Culture used to format and parse dates in the picker, the combo and the date bounds;
        /// both constructors set it to the application's current culture.
        /// </summary>
        public System.Globalization.CultureInfo Culture { get; set; }
        #endregion Fields

        #region Constructors (2)
        private ParameterPromptForm()
        {
            Culture = System.Windows.Forms.Application.CurrentCulture;
            dteValueEntered.Format = DateTimePickerFormat.Custom;
            dteValueEntered.CustomFormat = Culture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// Builds the controls and keeps the collection; the list itself is filled later, in the
        /// Load handler.
        /// </summary>
        public ParameterPromptForm(DynamicParameters parms)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Parms = parms;
            
            Culture = System.Windows.Forms.Application.CurrentCulture;
            // Replaces the designer's Short format so the picker shows the same short-date pattern
            // that SaveParameterValue stores and SetInputStates parses.
            dteValueEntered.Format = DateTimePickerFormat.Custom;
            dteValueEntered.CustomFormat = Culture.DateTimeFormat.ShortDatePattern;
        }

        #endregion Constructors

        #region Methods (8)

        // Private Methods (8) 

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Saves the visible editor first; a false result (out of range or an exception)
                // keeps the dialog open.
                if (SaveParameterValue(this.workingIndex))
                {
                    if (!CheckAllValuesAssigned())
                    {
                        MessageBox.Show("Please Enter a value for all parameters", "BRAROZO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // cmdOk carries DialogResult OK, so the click would otherwise close the
                        // modal dialog; setting None keeps it open.
                        this.DialogResult = DialogResult.None;
                    }
                    else
                    {
                        // DialogResult is still OK from the button here, so the caller sees OK.
                        this.ReturnedParms1 = this.Parms;
                        this.Close();
                    }
                } 
                else { this.DialogResult = DialogResult.None; }
            }
            catch (Exception)
            {
                MessageBox.Show("There is a problem with the parameter values. Please check and try again.", "BRAROZO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
            }
        }

        private void ParameterPromptForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                FormLoading = true;
                this.lstParameters.Items.Clear();
                foreach (DynamicParameter Parm in Parms)
                {
                    this.lstParameters.Items.Add(Parm.Name);
                }
                // Selecting index 0 raises lstParameters_SelectedIndexChanged, which loads the
                // first parameter; with FormLoading still true it skips the save. An empty
                // collection makes this assignment throw, so the catch reports it and sets Cancel.
                this.lstParameters.SelectedIndex = 0;
                FormLoading = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Parameters form failed to load." + Environment.NewLine + ex.Message, "BRAROZO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Draws two separators across the dialog, at y 210 above the value editors and at y 370
        /// above the buttons.
        /// </summary>
        private void DrawLines(Graphics g)
        {
            Pen myPen = new Pen(SystemColors.ControlDark);
            g.DrawLine(myPen, 20, 210, 440, 210);
            g.DrawLine(myPen, 20, 370, 440, 370);
            myPen.Dispose();
            g.Dispose();

        }

        /// <summary>
        /// Hides every editor, refills the combo from Parm's value range, works out the text to
        /// show, then enables one editor by parameter type and the check box state and selects its
        /// text. Parm must already be set, which the list handler does before calling this.
        /// </summary>
        private void SetInputStates()
        {
            //Default placements
            SetDefaultLocations();
            this.txtValueEntered.Enabled = false;
            this.txtValueEntered.Visible = false;
            this.cboValueEntered.Enabled = false;
            this.cboValueEntered.Visible = false;
            this.dteValueEntered.Enabled = false;
            this.dteValueEntered.Visible = false;
            this.nudValueEntered.Enabled = false;
            this.nudValueEntered.Visible = false;
            //Add Value Range to drop down
            cboValueEntered.Items.Clear();

            if (Parm.ValueRange != null)
            {
                foreach (object range in Parm.ValueRange)
                {
                    string rangeValue = "";
                    // Range dates use the short date pattern so they match the text
                    // SaveParameterValue stores; other non-integer values are cast, so they must
                    // be strings.
                    if (range is DateTime)
                    {
                        DateTime dt = ((DateTime)range);
                        rangeValue = dt.ToString(Culture.DateTimeFormat.ShortDatePattern);
                    }
                    else if (range is short || range is int || range is long)
                    {
                        rangeValue = range.ToString();
                        }
                    else { rangeValue = (string)range; }
                    this.cboValueEntered.Items.Add(rangeValue);
                }
                
            }
            //Check if previously amended or use Default
            DateTime testDate;
            string ParmValue = "";
            // An amended value is shown as last saved; otherwise the default is used. A DateTime
            // default goes through ToString(Culture), which includes the time part, unlike the
            // short pattern used for amended values.
            if (Parm.WasAmmended) { 
                if (Parm.Value is DateTime)
                {
                    var dt = ((DateTime)Parm.Value);
                    ParmValue = dt.ToString(Culture.DateTimeFormat.ShortDatePattern);
                }
                else if (Parm.Value is short || Parm.Value is int || Parm.Value is long)
                {
                        ParmValue = Parm.Value.ToString();
                }
                else { ParmValue = (string)Parm.Value;}
            }
            else
            {
                if (Parm.DefaultValue is DateTime)
                {
                    ParmValue = ((DateTime)(Parm.DefaultValue)).ToString(Culture);
                }
                else if (Parm.DefaultValue is short || Parm.DefaultValue is int || Parm.DefaultValue is long || Parm.DefaultValue is double)
                {
                    ParmValue = ((Parm.DefaultValue)).ToString();
                }
                else { ParmValue = (string)(Parm.DefaultValue); }
            }

            // Dates use the picker unless the check box is both shown and ticked; then the
            // editable combo offers the range.
            if (Parm.ParmType.ToUpper() == "DATETIME")
            {
                if (!this.chkUseDefaults.Checked || !this.chkUseDefaults.Visible)
                {
                    this.dteValueEntered.Enabled = true;
                    this.dteValueEntered.Visible = true;
                }
                else
                {
                    cboValueEntered.Enabled = true;
                    cboValueEntered.Visible = true;
                    cboValueEntered.DropDownStyle = ComboBoxStyle.DropDown;
                }
                
                // Text reaches the picker only if it parses in Culture; the combo gets the same
                // text.
                if (ParmValue != "" && DateTime.TryParse(ParmValue, Culture, System.Globalization.DateTimeStyles.None, out testDate))
                {
                    dteValueEntered.Text = ParmValue;
                    dteValueEntered.Focus();
                    cboValueEntered.Text = ParmValue;
                }
            }

            // With the check box hidden, strings are typed or picked in the combo; with it shown,
            // unticked gives the text box and ticked the combo.
            if (Parm.ParmType.ToUpper() == "STRING")
            {
                if (!this.chkUseDefaults.Visible)
                {
                    cboValueEntered.Enabled = true;
                    cboValueEntered.Visible = true;
                    cboValueEntered.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else if (!this.chkUseDefaults.Checked)
                {
                    this.txtValueEntered.Enabled = true;
                    this.txtValueEntered.Visible = true;
                } else
                {
                    cboValueEntered.Enabled = true;
                    cboValueEntered.Visible = true;
                    cboValueEntered.DropDownStyle = ComboBoxStyle.DropDown;
                }
                this.txtValueEntered.Text = ParmValue;
                this.cboValueEntered.Text = ParmValue;
            }

            // Numbers use the text box unless the check box is ticked; this branch does not look
            // at the check box's visibility.
            if (Parm.ParmType.ToUpper() == "NUMBER")
            {
                if (!this.chkUseDefaults.Checked)
                {
                    this.txtValueEntered.Enabled = true;
                    this.txtValueEntered.Visible = true;
                }
                else
                {
                    cboValueEntered.Enabled = true;
                    cboValueEntered.Visible = true;
                    cboValueEntered.DropDownStyle = ComboBoxStyle.DropDown;
                }
                this.txtValueEntered.Text = ParmValue;
                this.cboValueEntered.Text = ParmValue;
            }

            //ComboBox
            if (cboValueEntered.Enabled)
            {
                if (ParmValue != "")
                {

                    // FindStringExact is a case-insensitive whole-text match and returns -1 when
                    // nothing matches. Changing SelectedIndex raises
                    // cboValueEntered_SelectedIndexChanged, which saves straight into the current
                    // parameter.
                    cboValueEntered.SelectedIndex = cboValueEntered.FindStringExact(ParmValue);
                    // Focuses the combo and selects all its text so typing replaces it.
                    cboValueEntered.Focus();
                    cboValueEntered.SelectionStart = 0;
                    cboValueEntered.SelectionLength = cboValueEntered.Text.Length;
                   
                }
                else if (Parm.ValueRange != null && Parm.ValueRange.Count > 0)
                {
                    // With no value to show, the first range entry is selected, which also saves
                    // it into the current parameter through the selection-changed handler.
                    cboValueEntered.SelectedIndex = 0;
                }
            }
            //TextBox
            if (this.txtValueEntered.Enabled && ParmValue != "")
            {
                this.txtValueEntered.Focus();
                this.txtValueEntered.SelectionStart = 0;
                this.txtValueEntered.SelectionLength = this.txtValueEntered.Text.Length;
            }
        }

        /// <summary>
        /// Places all four editors at x 140, y 220 with width 200, overriding the positions and
        /// widths set in InitializeComponent.
        /// </summary>
        private void SetDefaultLocations()
        {
            int XPos = 140;
            int YPos = 220;
            int CtrlWith = 200;
            txtValueEntered.Width = CtrlWith;
            txtValueEntered.Location = new Point(XPos, YPos);
            cboValueEntered.Width = CtrlWith;
            cboValueEntered.Location = new Point(XPos, YPos);
            dteValueEntered.Width = CtrlWith;
            dteValueEntered.Location = new Point(XPos, YPos);
            nudValueEntered.Width = CtrlWith;
            nudValueEntered.Location = new Point(XPos, YPos);
        }

        private void lstParameters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Saves into the parameter shown before the selection moved. The result is
                // ignored, so an out-of-range value shows a message but the list still moves on.
                if (!FormLoading) { SaveParameterValue(this.workingIndex); }
                this.workingIndex = this.lstParameters.SelectedIndex;
                this.Parm = (DynamicParameter)this.Parms[this.workingIndex];
                // Restoring Checked raises chkUseDefaults_CheckedChanged when the value changes,
                // which runs SetInputStates before the call below does.
                this.chkUseDefaults.Checked = Parm.WasUseDefaultTicked;
                this.chkUseDefaults.Visible = Parm.CanOverwriteDefaults;
                this.chkUseDefaults.Enabled = Parm.CanOverwriteDefaults;
                SetInputStates();
                this.lblDescription.Text = Parm.Description;

                this.lblParamValueDesc.Text = "Discrete Value";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BRAROZO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fills blank values in place and reports whether a required one remains blank. A blank
        /// takes a non-empty default, else the first range entry; failing both, it counts as
        /// missing unless blank or null values are allowed. A DATETIME parameter with neither
        /// default nor range always counts as missing. Example: a NUMBER with empty value and
        /// default, no range and AllowBlankValue true stays blank and passes.
        /// </summary>
        private bool CheckAllValuesAssigned()
        {
            bool AllOK = true;

            foreach (DynamicParameter Param in this.Parms)
            {
                if (Param.Value.ToString() == "")
                {
                    if (Param.DefaultValue.ToString() != "") { Param.Value = Param.DefaultValue; }
                    else if (Param.ValueRange != null && Param.ValueRange.Count > 0)
                    {
                        Param.Value = Param.ValueRange[0];
                    }
                    else if (!Param.AllowBlankValue && !Param.AllowNullValue || Param.ParmType.ToUpper() == "DATETIME")
                    {
                        AllOK = false;
                    }
                }

            }
            return AllOK;
        }
        
        

        /// <summary>
        /// Returns the collection with any values already saved by editor or list events;
        /// CancelButton also routes Escape here.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.ReturnedParms1 = this.Parms;
            this.Close();
        }

        /// <summary>
        /// Each editor saves into the current parameter when it loses focus; the combo saves on
        /// every selection change instead.
        /// </summary>
        private void dteValueEntered_Leave(object sender, System.EventArgs e)
        {
            SaveParameterValue(this.workingIndex);
        }

        private void cboValueEntered_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SaveParameterValue(this.workingIndex);
        }

        private void txtValueEntered_Leave(object sender, System.EventArgs e)
        {
            SaveParameterValue(this.workingIndex);
        }

        /// <summary>
        /// Reads the visible editor, checks MinValue/MaxValue and stores the value as text. It
        /// returns false for an out-of-range value. An exception is reported and the method
        /// returns false.
        /// </summary>
        private bool SaveParameterValue(int parameterIndex)
        {
            bool isOk = true;
            try
            {
                bool inBounds = true;
                DateTime testDate, boundDate;
                float testFloat;
                string val;
                string mess = "Please enter value within parameter range";
                // Reloads Parm from the given index so the value lands in that entry.
                this.Parm = (DynamicParameter)this.Parms[parameterIndex];
                //Get Value from right control
                if (Parm.ParmType.ToUpper() == "DATETIME")
                {
                    // With empty combo text, the picker value is used.
                    if(cboValueEntered.Text!="")
                    {
                        // Non-empty combo text is parsed with Culture only when the combo is the
                        // active editor; otherwise the picker value is used. Text that does not
                        // parse throws and is reported by the catch.
                        testDate = (cboValueEntered.Enabled ? Convert.ToDateTime(cboValueEntered.Text, Culture) : dteValueEntered.Value);
                    }
                    else
                    {
                        testDate = dteValueEntered.Value;
                    }
                    // A bound is applied only if it parses as a date; a bound that does not parse
                    // is ignored.
                    if (Parm.MinValue != null && DateTime.TryParse(Convert.ToString(Parm.MinValue, Culture), out boundDate)
                        && testDate < Convert.ToDateTime(Parm.MinValue, Culture)) { inBounds = false; }
                    if (Parm.MaxValue != null && DateTime.TryParse(Convert.ToString(Parm.MaxValue, Culture), out boundDate)
                && testDate > Convert.ToDateTime(Parm.MaxValue, Culture)) { inBounds = false; }
                    // Stored as short-date text, so any time part of the value is dropped.
                    val = testDate.ToString(Culture.DateTimeFormat.ShortDatePattern);
                }
                else
                {
                    // Other types read the combo when enabled, else the text box; STRING values
                    // are stored without checks.
                    val = (cboValueEntered.Enabled ? cboValueEntered.Text : txtValueEntered.Text);
                    //Number Check/Format Value that can be used as Lev1.JDate, Lev2.WeekEnd etc
                    if (Parm.ParmType.ToUpper() == "NUMBER")
                    {
                        // Non-numeric text is replaced by the default, so typing abc with default
                        // 10 stores 10 if that is in bounds; a non-numeric default makes the
                        // decimal conversion below throw.
                        if (!float.TryParse(val, out testFloat)) { val = Parm.DefaultValue.ToString(); }

                      
                        // Bounds compare as decimals: with MinValue 5 and input 3, 3 < 5 sets
                        // inBounds false and nothing is stored.
                        if (Parm.MinValue != null && float.TryParse(Convert.ToString(Parm.MinValue), out testFloat)
                            && Convert.ToDecimal(val) < Convert.ToDecimal(Convert.ToString(Parm.MinValue)))
                        { 
                            inBounds = false;
                        }
                        if (Parm.MaxValue != null && float.TryParse(Convert.ToString(Parm.MaxValue), out testFloat)
                            && Convert.ToDecimal(val) > Convert.ToDecimal(Convert.ToString(Parm.MaxValue)))
                        {
                            inBounds = false; }
                    }
                   
                }
                if (inBounds)
                {
                    // Marking the parameter as amended makes SetInputStates show this value next
                    // time instead of the default.
                    Parm.Value = val.ToString();
                    Parm.WasAmmended = true;
                    Parm.WasUseDefaultTicked = this.chkUseDefaults.Checked;
                }
                else
                {
                    MessageBox.Show(mess, "BRAROZO", MessageBoxButtons.OK);
                    isOk = false;
                }
                // Written back even when rejected; in that case Parm still holds its previous
                // value.
                Parms[parameterIndex] = Parm;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save parameter value." + Environment.NewLine + ex.Message, "BRAROZO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Switches the editor between free entry and the defaults combo; no value is saved here.
        /// </summary>
        private void chkUseDefaults_CheckedChanged(object sender, System.EventArgs e)
        {
            SetInputStates();
        }

        private void txtValueEntered_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtValueEntered_KeyPress(object sender, KeyPressEventArgs e)
        {
            // NUMBER text accepts only digits, control keys and a single decimal point: typing .
            // into 3.5 is rejected, and so is a minus sign.
            if (Parm.ParmType.ToUpper() == "NUMBER")
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
                { e.Handled = true; }
                if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
        }

        private void ParameterPromptForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.DrawLines(e.Graphics);
        }



        #endregion Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.dteValueEntered = new System.Windows.Forms.DateTimePicker();
            this.cboValueEntered = new System.Windows.Forms.ComboBox();
            this.txtValueEntered = new System.Windows.Forms.TextBox();
            this.lstParameters = new System.Windows.Forms.ListBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.nudValueEntered = new System.Windows.Forms.NumericUpDown();
            this.chkUseDefaults = new System.Windows.Forms.CheckBox();
            this.lblParamValueDesc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudValueEntered)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdOk.Location = new System.Drawing.Point(249, 380);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(90, 30);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCancel.Location = new System.Drawing.Point(345, 380);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 30);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // dteValueEntered
            // 
            this.dteValueEntered.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dteValueEntered.Location = new System.Drawing.Point(140, 220);
            this.dteValueEntered.Name = "dteValueEntered";
            this.dteValueEntered.Size = new System.Drawing.Size(200, 20);
            this.dteValueEntered.TabIndex = 2;
            this.dteValueEntered.Leave += new System.EventHandler(this.dteValueEntered_Leave);
            // 
            // cboValueEntered
            // 
            this.cboValueEntered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValueEntered.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboValueEntered.FormattingEnabled = true;
            this.cboValueEntered.Location = new System.Drawing.Point(140, 298);
            this.cboValueEntered.Name = "cboValueEntered";
            this.cboValueEntered.Size = new System.Drawing.Size(143, 21);
            this.cboValueEntered.TabIndex = 5;
            this.cboValueEntered.SelectedIndexChanged += new System.EventHandler(this.cboValueEntered_SelectedIndexChanged);
            // 
            // txtValueEntered
            // 
            this.txtValueEntered.Location = new System.Drawing.Point(140, 246);
            this.txtValueEntered.Name = "txtValueEntered";
            this.txtValueEntered.Size = new System.Drawing.Size(100, 20);
            this.txtValueEntered.TabIndex = 3;
            this.txtValueEntered.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValueEntered_KeyPress);
            this.txtValueEntered.Leave += new System.EventHandler(this.txtValueEntered_Leave);
            // 
            // lstParameters
            // 
            this.lstParameters.FormattingEnabled = true;
            this.lstParameters.Location = new System.Drawing.Point(20, 27);
            this.lstParameters.Name = "lstParameters";
            this.lstParameters.Size = new System.Drawing.Size(420, 108);
            this.lstParameters.TabIndex = 0;
            this.lstParameters.SelectedIndexChanged += new System.EventHandler(this.lstParameters_SelectedIndexChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.Location = new System.Drawing.Point(20, 138);
            this.lblDescription.MaximumSize = new System.Drawing.Size(420, 40);
            this.lblDescription.MinimumSize = new System.Drawing.Size(420, 40);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(420, 40);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "label1";
            // 
            // nudValueEntered
            // 
            this.nudValueEntered.Location = new System.Drawing.Point(140, 272);
            this.nudValueEntered.Name = "nudValueEntered";
            this.nudValueEntered.Size = new System.Drawing.Size(120, 20);
            this.nudValueEntered.TabIndex = 4;
            // 
            // chkUseDefaults
            // 
            this.chkUseDefaults.AutoSize = true;
            this.chkUseDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseDefaults.Location = new System.Drawing.Point(140, 190);
            this.chkUseDefaults.Name = "chkUseDefaults";
            this.chkUseDefaults.Size = new System.Drawing.Size(118, 18);
            this.chkUseDefaults.TabIndex = 1;
            this.chkUseDefaults.Text = "Pick from Defaults";
            this.chkUseDefaults.UseVisualStyleBackColor = true;
            this.chkUseDefaults.CheckedChanged += new System.EventHandler(this.chkUseDefaults_CheckedChanged);
            // 
            // lblParamValueDesc
            // 
            this.lblParamValueDesc.AutoSize = true;
            this.lblParamValueDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblParamValueDesc.Location = new System.Drawing.Point(20, 220);
            this.lblParamValueDesc.Name = "lblParamValueDesc";
            this.lblParamValueDesc.Size = new System.Drawing.Size(35, 13);
            this.lblParamValueDesc.TabIndex = 10;
            this.lblParamValueDesc.Text = "label1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(20, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Parameter Fields:";
            // 
            // ParameterPromptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(461, 417);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblParamValueDesc);
            this.Controls.Add(this.chkUseDefaults);
            this.Controls.Add(this.nudValueEntered);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lstParameters);
            this.Controls.Add(this.txtValueEntered);
            this.Controls.Add(this.cboValueEntered);
            this.Controls.Add(this.dteValueEntered);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterPromptForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Parameter Values";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ParameterPromptForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ParameterPromptForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.nudValueEntered)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
