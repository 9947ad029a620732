/*
 * Shows a list of hour entries in an editable DevExpress grid, grouped by rate id, with each group
 * row titled by that rate's description. The constructor binds the caller's list directly to the
 * grid, applies appearance defaults, regroups and sorts the rows, and attaches one shared numeric
 * editor to the Amount and Hours columns. Edits in that editor reach the host through
 * UCDataChanged. The host can read the same list back with GetData or lock the editable columns
 * through AllowEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;

using RemotePayrollEntryComponents.UI;

namespace RemotePayrollEntryComponents.UI
{
    public partial class HoursGrid : UserControl
    {
        /// <summary>
        /// Same list instance the grid edits; the group-row drawing looks up rate descriptions in
        /// it.
        /// </summary>
        private List<HoursGridViewModel> _hours { get; set; }

        public HoursGrid(List<HoursGridViewModel> hours)
        {
            InitializeComponent();
            _hours = hours;

            // Called from the base constructor, so a derived override runs before the derived
            // class's own constructor body.
            SetGridDefaults(this.grvHours);

            // Replaces the designer's binding source with the list itself, so grid edits set
            // properties on the caller's objects.
            this.grdHours.DataSource = _hours;

            // Group count 1 makes RateId, the first sort column, the grouping column, replacing
            // the designer's Hours/Rate sort; rows within a group are ordered by Rate. For
            // example, rows with RateId 1 and 2 give two group rows.
            this.grvHours.SortInfo.ClearAndAddRange(new GridColumnSortInfo[]
                {
                    new GridColumnSortInfo(this.grvHours.Columns["RateId"], ColumnSortOrder.Ascending),
                    new GridColumnSortInfo(this.grvHours.Columns["Rate"], ColumnSortOrder.Ascending)
                }, 1);

            GridGroupSummaryItem item = new GridGroupSummaryItem();
            item.FieldName = "Rate";
            item.SummaryType = DevExpress.Data.SummaryItemType.None;
            grvHours.GroupSummary.Add(item);

            // One editor instance serves both columns, so a change in either raises DataChanged.
            // The mask keeps two decimals with thousands grouping, so 1234.5 shows as 1,234.50
            // both in and out of edit mode.
            RepositoryItemTextEdit numBox = new RepositoryItemTextEdit();
            numBox.AutoHeight = false;
            numBox.EditFormat.FormatType = FormatType.Numeric;
            numBox.Mask.MaskType = MaskType.Numeric;
            numBox.Mask.EditMask = "###,###,##0.00";
            numBox.Mask.UseMaskAsDisplayFormat = true;
            numBox.Name = "numEmployees2DPNumericBox";
            numBox.EditValueChanged += DataChanged;

            this.colAmount.ColumnEdit = numBox;
            this.colHours.ColumnEdit = numBox;
        }

        public event EventHandler UCDataChanged;
        /// <summary>
        /// Passes on the editor's own sender rather than this control, and raises nothing when no
        /// handler is attached.
        /// </summary>
        protected void DataChanged(object sender, EventArgs e)
        {
            if (UCDataChanged != null)
            {
                UCDataChanged(sender, e);
            }
        }

        public GridView GridViewHours
        {
            get { return grvHours; }
        }

        public List<HoursGridViewModel> GetData()
        {
            // Returns the list bound in the constructor with its edits applied, or null if the
            // view's source is not a List<HoursGridViewModel>.
            return grvHours.DataSource as List<HoursGridViewModel>;
        }

        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo groupRowInfo;
            groupRowInfo = e.Info as GridGroupRowInfo;
            // GroupValueText holds the RateId as text because RateId is the group column; the row
            // shows the Rate of the first entry with that id instead.
            groupRowInfo.GroupText = GetRateDescFromId(groupRowInfo.GroupValueText);
        }

        private string GetRateDescFromId(string groupValue)
        {
            // Expects the text to parse as an int and to match a RateId present in _hours.
            int transVal = int.Parse(groupValue);
            return _hours.Where(hr => hr.RateId == transVal).FirstOrDefault().Rate;
        }

        public bool AllowEdit { set 
        {
            // Only columns given a ColumnEdit, here Amount and Hours, are toggled; Rate stays
            // read-only through its designer setting.
            foreach (GridColumn gc in this.grvHours.Columns.Where(cl => cl.ColumnEdit != null))
                gc.OptionsColumn.AllowEdit = value;
        } }

        /// <summary>
        /// Sets the default grid formatting (called in the constructor).
        /// Can be overridden to change settings in derived classes.
        /// </summary>
        protected virtual void SetGridDefaults(GridView gridView)
        {
            // Even/odd row tinting is off, so only the focused row stands out in the selected-card
            // colour. Below, each font is rebuilt at 10pt keeping its family and style, and each
            // matching row or panel height is set to 26.
            gridView.OptionsView.EnableAppearanceEvenRow = false;
            gridView.OptionsView.EnableAppearanceOddRow = false;
            gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;

            // Change column header appearance
            gridView.Appearance.HeaderPanel.Font = new Font(gridView.Appearance.HeaderPanel.Font.FontFamily,
                10.0F, gridView.Appearance.HeaderPanel.Font.Style);
            gridView.ColumnPanelRowHeight = 26;

            // Change row item control appearance
            gridView.Appearance.Row.Font = new Font(gridView.Appearance.Row.Font.FontFamily,
                10.0F, gridView.Appearance.Row.Font.Style);
            gridView.RowHeight = 26;

            // Change group row appearance
            gridView.Appearance.GroupRow.Font = new Font(gridView.Appearance.GroupRow.Font.FontFamily,
                10.0F, gridView.Appearance.GroupRow.Font.Style);
            gridView.Appearance.GroupFooter.Font = new Font(gridView.Appearance.GroupFooter.Font.FontFamily,
                10.0F, gridView.Appearance.GroupFooter.Font.Style);
            gridView.GroupRowHeight = 26;

            // Change footer appearance
            gridView.Appearance.FooterPanel.Font = new Font(gridView.Appearance.FooterPanel.Font.FontFamily,
                10.0F, gridView.Appearance.FooterPanel.Font.Style);
            gridView.FooterPanelHeight = 26;

            // Other defaults
            gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
        }
    }

    public class ProgressChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Completion flag fixed at construction and exposed read-only through Completed.
        /// </summary>
        private readonly bool m_completed;
        public ProgressChangedEventArgs(bool p_completed)
        {
            m_completed = p_completed;
        }
        public bool Completed { get { return m_completed; } }
    }

    public class HoursGridViewModel
    {
        /// <summary>
        /// Description text shown as the group title, while RateId is the group key.
        /// </summary>
        public string Rate { get; set; }
        public decimal? Amount { get; set; }
        public decimal? Hours { get; set; }
        public int FactorId { get; set; }
        public int RateId { get; set; }
        public long PFID { get; set; }

        /// <summary>
        /// Amount and Hours start null until entered in the grid.
        /// </summary>
        public HoursGridViewModel(string rate, int factorId, int rateId, long pfid)
        {
            Rate = rate;
            FactorId = factorId;
            RateId = rateId;
            PFID = pfid;
        }
    }
}
