/*
 * Lets the user pick a past tax year for deleting history records. SetDAO stores the DAO and fills
 * the combo box with "None" followed by every tax year of the selected payroll's periods that
 * share its pay frequency, except the newest one, in ascending order. Each year is shown as
 * "YYYY/YYYY+1" and mapped back to its integer through _taxYears. Picking a year other than "None"
 * sets SelectedTaxYear and raises EnableSave, and picking "None" clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using RemotePayrollEntryComponents.Dao;
using RemoteEntryWebModels;
using DevExpress.XtraEditors.Repository;

namespace RemotePayrollEntryComponents.UI
{
    public class DeleteHistoryCardControl : UserControl
    {
        #region Events

        /// <summary>
        /// Raised with null EventArgs each time an entry other than "None" (index 0) is selected.
        /// </summary>
        public event EventHandler EnableSave;

        #endregion

        #region Data

        private IPayrollDao _dao;
        /// <summary>
        /// Maps each combo text back to its starting year, e.g. "2019/2020" to 2019; it is rebuilt
        /// on every PopulateValues call.
        /// </summary>
        private Dictionary<string, int> _taxYears = new Dictionary<string, int>();
        /// <summary>
        /// Null while "None" is selected or when the selected text has no entry in _taxYears.
        /// </summary>
        private int? selectedTaxYear;
        public int? SelectedTaxYear { get { return selectedTaxYear; } }

        #endregion

        #region Constructors

        public DeleteHistoryCardControl()
        {
            this.InitializeComponent();

        }

        #endregion

        #region Presenter Calls

        /// <summary>
        /// Must run before the combo is used, because PopulateValues reads the selected payroll
        /// period from the DAO; typing is then disabled so only listed entries can be chosen.
        /// </summary>
        public void SetDAO(IPayrollDao dao)
        {
            this._dao = dao;
            this.PopulateValues();

            cbxTaxYear.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }

        #endregion

        #region Interactions

        private void PopulateValues()
        {
            this.cbxTaxYear.Properties.Items.Clear();
            this.cbxTaxYear.Properties.Items.Add("None");
            string selectedPayrollId = this._dao.SelectedPayrollPeriod.PID;
            PayFrequency frequency = this._dao.SelectedPayrollPeriod.PayFrequency;
            HashSet<int> taxyears = new HashSet<int>();
            // Only periods of payrolls whose PID matches the selected period's PID and whose
            // PayFrequency matches it are considered.
            IEnumerable<PayrollPeriod> periods = _dao.AccountSettings.Payrolls.Where(p => p.PID == selectedPayrollId).ToList()
                .SelectMany(p => p.Periods.Where(period => period.PayFrequency == frequency).ToList());

            // Finds the newest tax year; with no periods it stays 0, so the filter below keeps
            // nothing and only "None" is offered.
            int lastTaxYear = 0;
            foreach (PayrollPeriod pp in periods)
            {
                if (pp.TaxYear > lastTaxYear)
                {
                    lastTaxYear = pp.TaxYear;
                }
            }

            //remove the current tax year
            periods = periods.Where(p => p.TaxYear < lastTaxYear);

            // Collects each distinct remaining year once, e.g. periods in 2018, 2018 and 2019 give
            // {2018, 2019}.
            foreach (PayrollPeriod pp in periods)
            {
                int t = pp.TaxYear;
                if (!taxyears.Contains(t))
                {
                    taxyears.Add(t);
                }
            }


            List<int> taxyearsSorted = taxyears.OrderBy(ty => ty).ToList();
            this._taxYears.Clear();
            foreach (int taxyear in taxyearsSorted)
            {
                // A year of 2019 is shown as "2019/2020".
                string s = string.Format("{0}/{1}", taxyear, taxyear + 1);

                this.cbxTaxYear.Properties.Items.Add(s);
                this._taxYears.Add(s, taxyear);
            }

            // Starts on "None", so no tax year is chosen until the user picks one.
            this.cbxTaxYear.SelectedIndex = 0;
        }

        #endregion

        #region Event Handlers

        private void cbxTaxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxTaxYear.SelectedIndex != 0)
            {
                string item = this.cbxTaxYear.SelectedItem.ToString();
                // Guards the lookup; any text not built by PopulateValues leaves SelectedTaxYear
                // null.
                if (this._taxYears.ContainsKey(item))
                {
                    this.selectedTaxYear = this._taxYears[item];
                }
                else
                {
                    this.selectedTaxYear = null;
                }

                this.EnableSave(this, null);
            }
            else
            {
                this.selectedTaxYear = null;
            }
        }
 

        #endregion

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Auto-Generated

        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.cbxTaxYear = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlHeader.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTaxYear.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(273, 31);
            this.pnlHeader.TabIndex = 0;

            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Location = new System.Drawing.Point(8, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(241, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Delete History";
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.cbxTaxYear);
            this.pnlContent.Controls.Add(this.labelControl1);
            this.pnlContent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlContent.Location = new System.Drawing.Point(1, 32);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(273, 121);
            this.pnlContent.TabIndex = 1;
            // 
            // cbxTaxYear
            // 

            this.cbxTaxYear.Location = new System.Drawing.Point(75, 66);
            this.cbxTaxYear.Name = "cbxTaxYear";
            this.cbxTaxYear.Properties.Appearance.BackColor = Color.Silver;
            this.cbxTaxYear.Properties.Appearance.Options.UseBackColor = true;
            this.cbxTaxYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTaxYear.Size = new System.Drawing.Size(122, 20);
            this.cbxTaxYear.TabIndex = 4;
            this.cbxTaxYear.SelectedIndexChanged += new System.EventHandler(this.cbxTaxYear_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl1.Location = new System.Drawing.Point(8, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(262, 47);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Delete history records up to and including tax \r\nyear...";
            // 
            // DeleteHistoryCardControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Silver;
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlContent);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "DeleteHistoryCardControl";
            this.Size = new System.Drawing.Size(275, 155);
            this.pnlHeader.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxTaxYear.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        protected Panel pnlHeader;
        protected LabelControl lblTitle;
        protected Panel pnlContent;
        protected LabelControl labelControl1;
        private ComboBoxEdit cbxTaxYear;

        #endregion

    }
}
