/*
 * Switches a DevExpress GridView between checkbox multi-row selection and plain row selection, and
 * forwards the view's selection changes through its own SelectionChanged event. Attach turns on
 * checkbox selection, hides an optional selection column, focuses the first row, refreshes the
 * control and subscribes to the view. Detach turns checkbox selection off, shows that column again
 * and unsubscribes. Each Attach adds one subscription that a later Detach removes, so the two are
 * meant to be called in pairs.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace DaltaRen.UI.Grids
{
    /// <summary>
    /// This class encapsulates behaviors and facilities that allow a grid (XtraGrid.Views.Grid.GridView) to 
    /// be able to be selected as a multi-select grid.  
    /// </summary>
    public class MultiSelectGridContainer
    {
        /// <summary>
        /// May be null; Attach and Detach then do nothing at all.
        /// </summary>
        private GridView _grid;
        /// <summary>
        /// Only the two-argument constructor sets this; when it is null or empty, no column's
        /// visibility is touched.
        /// </summary>
        private string _selectionFieldName;
        public delegate void OnSelectionChanged(object sender, EventArgs e);
        public event OnSelectionChanged SelectionChanged;

        public MultiSelectGridContainer(GridView Grid)
        {
            _grid = Grid;
        }
        public MultiSelectGridContainer(GridView Grid, string SelectionFieldName)
            : this(Grid) 
        {
            _selectionFieldName = SelectionFieldName;
        }

        public void Attach() 
        {
            if (_grid != null)
            {
                _grid.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
                _grid.OptionsSelection.MultiSelect = true;
                _grid.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
                _grid.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
                _grid.OptionsSelection.UseIndicatorForSelection = true;
                _grid.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
                _grid.OptionsView.ShowGroupPanel = false;
                _grid.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                // The named column is hidden while checkbox selection is on and made visible again
                // by Detach.
                if (!string.IsNullOrEmpty(this._selectionFieldName))
                {
                    _grid.Columns[_selectionFieldName].Visible = false;
                }
                // Row handle 0 is the first data row, so focus starts at the top after the mode
                // change.
                _grid.FocusedRowHandle = 0;
                if (_grid.GridControl != null)
                    _grid.GridControl.Refresh();
                // Detach removes this with a new delegate for the same target and method, which C#
                // delegate equality treats as the same handler.
                _grid.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(Grid_SelectionChanged);
            }
        }
        /// <summary>
        /// Forwards the view's own sender, which is the GridView and not this container, so
        /// handlers that need the container must keep their own reference to it.
        /// </summary>
        public void Grid_SelectionChanged(object sender, System.EventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        public void Detach() 
        {
            if (_grid != null)
            {
                _grid.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
                _grid.OptionsSelection.MultiSelect = false;
                _grid.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
                _grid.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
                _grid.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
                if (!string.IsNullOrEmpty(this._selectionFieldName))
                {
                    _grid.Columns[_selectionFieldName].Visible = true;
                }
                _grid.FocusedRowHandle = 0;
                _grid.GridControl.Refresh();
                _grid.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(Grid_SelectionChanged);
            }
        }
    }


}
