/*
 * Shows a grid of payroll variance rules built in memory and lets the user mark the
 * previous-difference cell as a pound or percentage value through a right-click menu. The
 * constructor runs the designer layout first, then SetupVarianceGrid, which binds the rows and
 * also builds the menu items that the popup handler later adds on each right-click. Row colouring
 * and focus behaviour come from overrides of grid hooks in the base control. SaveChanges returns
 * false without reading the grid rows.
 */
using System;
using System.Collections;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DaltaRen.Data;
using DevExpress.XtraEditors.Repository;
using DaltaRen.UI.Forms;
using DaltaRen.Business.Utility;
using static DaltaRen.UI.Extensions;
using DaltaRen.UI.Controls.Base;


namespace DaltaRen.UI.Controls
{
    public partial class ClientVarianceControl : BureauUserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because SetupVarianceGrid uses GridVarianceList and
        /// grdVarianceView. SetGridDefaults is applied after the rows are bound.
        /// </summary>
        public ClientVarianceControl(SelectionCriteria criteria) : base(criteria)
        {
            InitializeComponent();
            SetHelpKeyword("Edit_Variance.htm");
            SetupVarianceGrid();
            SetGridDefaults(grdVarianceView, false);
        }

        /// <summary>
        /// One grid row. The property names must match the FieldName strings on the designer
        /// columns (Variance, Included, PreviousDiff, RangeMin, RangeMax, Action), or the column
        /// shows nothing. Percentage has no column, so it is held on the record but never
        /// displayed.
        /// </summary>
        public class GridVarianceRecord {

            public GridVarianceRecord(string variance, bool included, string previousDiff, bool percentage, decimal rangeMin, decimal rangeMax, string action) {

                this.Variance = variance;
                this.Included = included;
                this.PreviousDiff = previousDiff;
                this.Percentage = percentage;
                this.RangeMin = rangeMin;
                this.RangeMax = rangeMax;
                this.Action = action;
            }
            private string _variance { get; set; }
            public string Variance {
                get { return _variance; }
                set { _variance = value; }
            }

            private bool _included { get; set; }
            public bool Included {
                get { return _included; }
                set { _included = value; }
            }

            private string _previousDiff { get; set; }
            public string PreviousDiff {
                get { return _previousDiff; }
                set { _previousDiff = value; }
            }
            private bool _percentage { get; set; }
            public bool Percentage {
                get { return _percentage; }
                set { _percentage = value; }
            }

            private decimal _rangeMin { get; set; }
            public decimal RangeMin {
                get { return _rangeMin; }
                set { _rangeMin = value; }
            }

            private decimal _rangeMax { get; set; }
            public decimal RangeMax {
                get { return _rangeMax; }
                set { _rangeMax = value; }
            }

            private string _action { get; set; }
            public string Action {
                get { return _action; }
                set { _action = value; }
            }
        }


        /// <summary>
        /// Filled by InitializeMenuItems and null until then. The same two item instances are added
        /// to the context menu each time it opens.
        /// </summary>
        DevExpress.Utils.Menu.DXMenuItem[] menuItems;

        #region Setup


        private void SetupVarianceGrid() {

   
            // Assigning this list to DataSource replaces the designer's binding source as the
            // grid's data.
            ArrayList recordList = new ArrayList();

            // PreviousDiff is kept as text, starting as "0" or "£5", so the pound and percent
            // handlers can prefix or suffix it. RangeMin and RangeMax are 0 on rows with no range,
            // for example "Hours in Range" uses 40 to 50.
            recordList.Add(new GridVarianceRecord("Zero Taxable Gross Pay", false, "0", true, 0, 0, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Zero Tax Paid", false, "0", true, 0, 0, ""));
            recordList.Add(new GridVarianceRecord("Tax Refund", true, "0", true, 0, 0, ""));
            recordList.Add(new GridVarianceRecord("Zero Net Pay", true, "0",false , 0, 0, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Negative Net Pay", true, "0", true, 0, 0, "Stop Payroll"));
            recordList.Add(new GridVarianceRecord("Employee Not Paid This Period", false, "0", true, 0, 0, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Zero Employee NICs", true, "0", true, 0, 0, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Student Loan Refund Exceeds Student Loan YTD", false, "0", true, 0, 0, ""));
            recordList.Add(new GridVarianceRecord("Employee On Hold", false, "0", true, 0, 0, ""));
            recordList.Add(new GridVarianceRecord("Salary Differes From Previous Pay Period By", true, "£5", true, 0, 0, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Salary in Range", false, "0", true, 0, 0, ""));
            recordList.Add(new GridVarianceRecord("Hours in Range", true, "0", true, 40, 50, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Gross Taxable Pay in Range", true, "0", true, 1000, 1500, "Display Warning"));
            recordList.Add(new GridVarianceRecord("Net Pay in Range", false, "0", true, 0, 0, ""));

            GridVarianceList.DataSource = recordList;

            GridVarianceList.Refresh();


            // Built here so menuItems exists before the first right-click reaches
            // grdVarianceView_PopupMenuShowing.
            InitializeMenuItems();


        }
        #endregion






        #region Grid V Configuration Events 

        private void InitializeMenuItems() {
            DevExpress.Utils.Menu.DXMenuItem pound = new DevExpress.Utils.Menu.DXMenuItem("£ Value", new EventHandler(ItemPound_Click));
            DevExpress.Utils.Menu.DXMenuItem percent = new DevExpress.Utils.Menu.DXMenuItem("% Percentage", new EventHandler(ItemPercentage_Click));

            menuItems = new DevExpress.Utils.Menu.DXMenuItem[] {
                pound, percent
                };
        }

        /// <summary>
        /// Uses black text on every row and alternates the background by isOdd. The empty catch
        /// drops any error from setting the colours.
        /// </summary>
        protected override void GridView_RowStyle(DevExpress.XtraGrid.Views.Grid.GridView gridView, RowStyleEventArgs e, int row, bool isOdd) {
            try {
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = (isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite);
            }
            catch { }
        }

        /// <summary>
        /// Whenever another column has focus, focus moves back to the Included column.
        /// </summary>
        protected override void GridView_FocusedRowChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, int row) {
            if (gridView.FocusedColumn != this.colIncluded)
            {
                gridView.FocusedColumn = this.colIncluded;
            }
        }

        /// <summary>
        /// Runs only when the click lands on a data row. It focuses the clicked row so the pound
        /// and percent handlers act on it, then appends both menu items to the grid's own menu
        /// through the DXSubMenuItem cast.
        /// </summary>
        private void grdVarianceView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
            if (e.HitInfo.InRow)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                view.FocusedRowHandle = e.HitInfo.RowHandle;
                foreach (DevExpress.Utils.Menu.DXMenuItem item in menuItems)
                    ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items.Add(item);
            }
        }

        /// <summary>
        /// Acts only when the focused column is PreviousDiff and otherwise does nothing. It
        /// prefixes the cell's current text: "5" becomes "£5", and a second click gives "££5"
        /// because existing symbols are kept. The Percentage property is left as it is.
        /// </summary>
        void ItemPound_Click(object sender, EventArgs e) {
            if ((grdVarianceView.FocusedColumn.FieldName == "PreviousDiff"))
            {
                string cellValue = (grdVarianceView.GetRowCellValue(grdVarianceView.FocusedRowHandle, grdVarianceView.FocusedColumn)).ToString();
                grdVarianceView.SetRowCellValue(grdVarianceView.FocusedRowHandle, grdVarianceView.FocusedColumn, "£" + cellValue);
            }
        }

        /// <summary>
        /// Same column check as the pound handler, but it appends a suffix: "5" becomes "5%", and
        /// "£5" becomes "£5%".
        /// </summary>
        void ItemPercentage_Click(object sender, EventArgs e) {
            if ((grdVarianceView.FocusedColumn.FieldName == "PreviousDiff"))
            {

                string cellValue = (grdVarianceView.GetRowCellValue(grdVarianceView.FocusedRowHandle, grdVarianceView.FocusedColumn)).ToString();

                grdVarianceView.SetRowCellValue(grdVarianceView.FocusedRowHandle, grdVarianceView.FocusedColumn, cellValue + "%");
            }
        }

        #endregion

        private void GridVarianceList_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Returns false without reading the grid rows.
        /// </summary>
        public override bool SaveChanges() {
            return false;
        }

    }
}
