/*
 * Shows a list of pay element rows in a DevExpress grid, with the name column read-only and the
 * value column edited through a numeric mask. The constructor binds the given list directly as the
 * grid's data source and sorts rows by name. It also attaches the editor whose value changes are
 * re-raised as UCDataChanged. AllowEdit switches editing on or off for editor-bearing columns, and
 * GetData returns the bound list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// One grid row. The constructor sets only the name and PFID, so Value starts at 0 and Type and
    /// UniqueIdentifier start as null.
    /// </summary>
    public class PayElementsGridViewModel
    {           
        public string PayDedName { get; set; }

        public decimal Value { get; set; }

        public string Type { get; set; }

        public long PFID { get; set; }

        public string UniqueIdentifier { get; set; }

        public PayElementsGridViewModel(string paydedName, long pfid)
        {
            PayDedName = paydedName;
            PFID = pfid;
        }
    }

    public partial class PayElementsGrid : UserControl
    {
        /// <summary>
        /// Keeps the caller's list reference, which is the same object the grid is bound to, so
        /// grid edits show up in it.
        /// </summary>
        private List<PayElementsGridViewModel> _elements { get; set; }

        public PayElementsGrid(List<PayElementsGridViewModel> elements)
        {
            InitializeComponent();

            _elements = elements;

            SetGridDefaults(grvPayElements);

            // Replaces the designer's BindingSource with the raw list. GetData's cast depends on
            // this.
            grdPayElements.DataSource = elements;

            // Replaces the designer's sort with an ascending sort on PayDedName, looked up by
            // field name.
            grvPayElements.SortInfo.ClearAndAddRange(
                new GridColumnSortInfo[] {
                    new GridColumnSortInfo(grvPayElements.Columns["PayDedName"], ColumnSortOrder.Ascending)
                });


            var editor = new RepositoryItemTextEdit();
            editor.AutoHeight = false;
            editor.EditFormat.FormatType = FormatType.Numeric;
            editor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // Shows two decimals with group separators; for example, 1234567.5 appears as
            // 1,234,567.50 where the culture groups with commas.
            editor.Mask.EditMask = "###,###,##0.00";
            editor.Mask.UseMaskAsDisplayFormat = true;
            editor.Name = "numEmployees2DPNumericBox";
            // Every change of the editor's value raises UCDataChanged with the editor as sender.
            editor.EditValueChanged += DataChanged;
            colAmount.ColumnEdit = editor;
        }

        public GridView GridViewPayElements
        {
            get
            {
                return grvPayElements;
            }
        }

        public List<PayElementsGridViewModel> GetData()
        {
            // Returns null if the DataSource has been replaced by anything other than this list
            // type.
            return grvPayElements.DataSource as List<PayElementsGridViewModel>;
        }

        /// <summary>
        /// Write-only. It affects only columns that have a ColumnEdit, which after construction is
        /// just the value column, so the name column stays read-only.
        /// </summary>
        public bool AllowEdit
        {
            set
            {
                foreach(var gridItem in grvPayElements.Columns.Where(cl => cl.ColumnEdit != null))
                {
                    gridItem.OptionsColumn.AllowEdit = value;
                }
            }
        }

        #region Data Changed

        public event System.EventHandler UCDataChanged;

        protected void DataChanged(object sender, System.EventArgs e)
        {
            if (UCDataChanged != null)
            {
                UCDataChanged(sender, e);
            }
        }

        #endregion
#region Grid Defaults

        /// <summary>
        /// Virtual so derived grids can restyle. It keeps each font's family and style, sets the
        /// size to 10 point, and uses 26-pixel rows for the header, data, group and footer areas.
        /// </summary>
        protected virtual void SetGridDefaults(GridView gridView)
        {
            gridView.OptionsView.EnableAppearanceEvenRow = false;
            gridView.OptionsView.EnableAppearanceOddRow = false;

            gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;

            gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font(gridView.Appearance.HeaderPanel.Font.FontFamily, 10.0F, gridView.Appearance.HeaderPanel.Font.Style);
            gridView.ColumnPanelRowHeight = 26;

            gridView.Appearance.Row.Font = new System.Drawing.Font(gridView.Appearance.Row.Font.FontFamily, 10.0F, gridView.Appearance.Row.Font.Style);
            gridView.RowHeight = 26;

            gridView.Appearance.GroupRow.Font = new System.Drawing.Font(gridView.Appearance.GroupRow.Font.FontFamily, 10.0F, gridView.Appearance.GroupRow.Font.Style);
            gridView.Appearance.GroupFooter.Font = new System.Drawing.Font(gridView.Appearance.GroupFooter.Font.FontFamily, 10.0F, gridView.Appearance.GroupFooter.Font.Style);
            gridView.GroupRowHeight = 26;

            gridView.Appearance.FooterPanel.Font = new System.Drawing.Font(gridView.Appearance.FooterPanel.Font.FontFamily, 10.0F, gridView.Appearance.FooterPanel.Font.Style);
            gridView.FooterPanelHeight = 26;

            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;

            gridView.OptionsCustomization.AllowColumnMoving = false;

            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
        }

        #endregion
    }
}
