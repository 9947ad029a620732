/*
 * Shows a grid of task log entries loaded through TaskLogController and lets the user switch
 * between built-in views and saved XML layouts. LoadControl builds the view list, applies the
 * first view through SetupGrid and loads the data. SetupGrid is where the selected view becomes a
 * grid layout and a status filter; a user view restores a saved layout whose filter text carries a
 * view number. Events from ctlAddEditViews drive editing: editing turns on grouping and filtering,
 * add and save write the layout to a file, cancel reapplies the selected view, and _isDirty tracks
 * unsaved layout changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Base;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Properties;
using DaltaRen.UI.Controls.EventArguments;

namespace DaltaRen.UI.Controls
{
    public partial class TaskLogControl : Base.BureauUserControl
    {
        /// <summary>
        /// View IDs 0 to 2 are built-in views; -1 or any ID above 2 is a saved user view.
        /// </summary>
        private const int MaxSystemViewID = 2;
        private TaskLogController _controller = new TaskLogController();
        private List<TaskLogTask> _list = new List<TaskLogTask>();

        
        /// <summary>
        /// Subfolder of the user view path where the XML layouts are kept.
        /// </summary>
        private const string FolderName = "TaskLog";
        /// <summary>
        /// Whether the last view applied was a user view; SetupGrid reads it to decide whether the
        /// column order must be reset.
        /// </summary>
        private bool _isUserView;
        /// <summary>
        /// Name of the view when editing began, passed to SaveGridView; it is empty for a new or
        /// copied view.
        /// </summary>
        private string _originalViewName = string.Empty;

        

        public TaskLogControl(Business.Utility.SelectionCriteria criteria) : base(criteria)
        {
            InitializeComponent();

            SetGridDefaults(grvTaskLog, false);
        }

        public override void LoadControl()
        {
            _isLoading = true;

            SetHelpKeyword("Task_Log.htm");
                 
           PopulateAddEditControl();

            SetupGrid(true);

            EnableControls(true, false);
            _isLoading = false;
            Focus();
        }

        private void PopulateAddEditControl()
        {
            List<BureauLogView> viewTypes = Extensions.GetViewListFromEnum<BureauLogView, TaskLogViews>();

            string folderPath = GetUserViewPath(FolderName);

            if (FileUtilities.FolderExists(folderPath, true))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
                // Files are sorted by name without extension, so user views appear alphabetically
                // after the built-in entries.
                foreach (FileInfo file in
                dirInfo.GetFiles("*.xml").OrderBy(f => FileUtilities.GetFileName(f.FullName, false)))
                {
                    // Each ID is the list count before the add, so numbering continues past the
                    // built-ins: with three entries already listed, files A and B get IDs 3 and 4.
                    viewTypes.Add(new BureauLogView
                    {
                        ID = viewTypes.Count,
                        Name = FileUtilities.GetFileName(file.FullName, false)
                    });
                }
            }

            ctlAddEditViews.ItemSuffix = "s";
            ctlAddEditViews.ItemType = typeof(BureauLogView);
            ctlAddEditViews.Items = viewTypes.ToList<IAddEditItem>();
            ctlAddEditViews.ItemDescription = "View";

            // Selects the first entry, which comes from the enum list; this needs that list to
            // have at least one entry.
            ctlAddEditViews.CurrentItem = ctlAddEditViews.Items[0];
        }

        private void SetupGrid(bool populate = false)
        {
            // For example, ID 3 or -1 is a user view and ID 1 is built-in.
            bool isUserView = ctlAddEditViews.CurrentItem.ID == -1 || ctlAddEditViews.CurrentItem.ID > MaxSystemViewID;
            int viewId = 0;

            if (isUserView)
            {
                LoadUserDefinedView(FolderName, ctlAddEditViews.CurrentItem.Name);

         // LoadUserDefinedView sets Tag to the saved filter number, or 0 when it does not parse.
         // With no Tag, viewId stays 0 and the switch clears the filter.
         if (grvTaskLog.Tag != null) 
                {
                    viewId = Convert.ToInt32(grvTaskLog.Tag);
                }
            }
            else
            {
        // This still holds the previous view's kind, so a restored user layout's grouping and
        // column order are undone only when leaving a user view.
        if (_isUserView)
                {
                    grvTaskLog.ClearGrouping();
                    colClientID.VisibleIndex = 0;
                    colClientName.VisibleIndex = 1;
                    colTaskDescription.VisibleIndex = 2;
                    colTaskActionDescription.VisibleIndex = 3;
                    colTaskStatus.VisibleIndex = 4;
                    colDateFinished.VisibleIndex = 5;
                    colFinishedUser.VisibleIndex = 6;
                }
                // The built-in view ID is stored in Tag, which is how a later save can record
                // which filter the layout uses.
                viewId = ctlAddEditViews.CurrentItem.ID;
                grvTaskLog.Tag = viewId;
            }

            switch (viewId)
            {
                case (int)TaskLogViews.Complete:
                    grvTaskLog.ActiveFilterString = "[Status] = " + (int)TaskStatus.Finished;
                    break;
                case (int)TaskLogViews.NotRequired:
                    grvTaskLog.ActiveFilterString = "[Status] = " + (int)TaskStatus.NotRequired;
                    break;
                default:
      grvTaskLog.ActiveFilterString = string.Empty;
                    break;
            }

            // _isUserView is updated only after the check above has used its old value.
            ctlAddEditViews.SetDefaultMode(isUserView);
            _isUserView = isUserView;

            if (populate)
            {
                PopulateGrid();
            }
        }

        private void EnableControls(bool enable = true, bool enableGroupingAndFiltering = false)
        {
            lblFind.Enabled = enable;
            txtFind.Enabled = enable;

            // When editing passes (false, true), the grid stays enabled so the user can group and
            // filter it to shape the view.
            grdTaskLog.Enabled = enable ? enable : enableGroupingAndFiltering;

            EnableGroupingAndFiltering(enableGroupingAndFiltering);

            // All three action buttons stay hidden whatever the arguments.
            btnMarkComplete.Visible = false;
            btnMarkNotRequired.Visible = false;
            btnRunTasks.Visible = false;
        }

        private void EnableGroupingAndFiltering(bool enable)
        {
            grvTaskLog.OptionsCustomization.AllowGroup = enable;
            grvTaskLog.OptionsCustomization.AllowFilter = enable;
            grvTaskLog.OptionsView.ShowGroupPanel = enable;
        }

        private void LoadUserDefinedView(string folder, string name)
        {
            // The name is joined directly to the folder path, so GetUserViewPath must return a
            // path ending in a separator.
            string file = GetUserViewPath(folder) + name + ".xml";

            file = FileUtilities.GetFullPath(file);

            // If the file is missing, Tag keeps whatever an earlier call left in it.
            if (FileUtilities.FileExists(file, true))
            {
                grvTaskLog.RestoreLayoutFromXml(file);

            
                int id = 0;
                // A saved filter text of "5" gives Tag 5; text that is not a whole number gives 0.
                if (Int32.TryParse(grvTaskLog.ActiveFilterString, out id))
                {
            grvTaskLog.Tag = id;
                }
                else
                {
            grvTaskLog.Tag = 0;
                }
                // The numeric text is not a real filter, so it is cleared here and SetupGrid's
                // switch builds the actual status filter.
                grvTaskLog.ActiveFilterString = string.Empty;
            }
        }

        private void PopulateGrid()
        {
            // A null user ID is sent as 0, and the last argument is true when the selection is not
            // a single individual.
            _list = _controller.GetTaskLogList(TaxYear,
                   SelectionCriteria.Period.PayFrequencyChar.ToString(),
                    PayPeriod, SelectionCriteria.Who.UserID.GetValueOrDefault(0),
                    !SelectionCriteria.Who.Individual);

            // Setting the list directly replaces the designer's binding source as the grid's data
            // source.
            grdTaskLog.DataSource = _list;
            grdTaskLog.Refresh();
        }

        public override void AbandonChanges()
        {
            ctlAddEditViews.AbandonEdit();

            IsDirty = false;

            EnableControls(true, false);
        }

        public override void RefreshControl()
        {
            SetupGrid(true);
        }

        private void grvTaskLog_Layout(object sender, EventArgs e)
        {
            // Layout changes count as unsaved edits only while the view is being edited.
            if (ctlAddEditViews.EditMode)
            {
                _isDirty = true;
            }
        }

        private void ctlAddEditViews_OnAdd(object sender, AddEditEventArgs e)
        {
            // Adding a view is handled as a save of the current layout under the new item's name.
            ctlAddEditViews_OnSave(sender, e);
        }

        private void ctlAddEditViews_OnCancel(object sender, AddEditEventArgs e)
        {
            EnableControls(true, false);

            ctlAddEditViews_OnSelectedItemChanged(sender, e);

            // The flag is cleared after the view is reapplied, so nothing set during that step
            // survives.
            _isDirty = false;
        }

        private void ctlAddEditViews_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            e.IsDirty = IsDirty;
        }

        private void ctlAddEditViews_OnCopy(object sender, AddEditEventArgs e)
        {
            // With no original name, the save writes a new file instead of replacing the copied
            // view.
            _originalViewName = string.Empty;
            _isUserView = true;
        }

        private void ctlAddEditViews_OnDelete(object sender, AddEditEventArgs e)
        {
            DeleteUserView(ctlAddEditViews.CurrentItem.Name, FolderName);
        }

        private void ctlAddEditViews_OnEditing(object sender, AddEditEventArgs e)
        {
            EnableControls(false, true);

            if (ctlAddEditViews.EditMode)
            {
                // In edit mode an existing view is being changed, so its name is kept for the
                // save; otherwise the view is new.
                _originalViewName = ctlAddEditViews.CurrentItem.Name;
            }
            else
            {
                _originalViewName = String.Empty;
            }
            _isUserView = true;

            ctlAddEditViews.Focus();
        }

        private void ctlAddEditViews_OnNoSave(object sender, AddEditEventArgs e)
        {
            _isDirty = false;
        }

        private void ctlAddEditViews_OnSave(object sender, AddEditEventArgs e)
        {
            // The name is read before the controls are reset and then saved together with the
            // original name.
            string saveName = ctlAddEditViews.CurrentItem.Name;

            EnableControls(true, false);

            SaveGridView(grvTaskLog, saveName, this._originalViewName, FolderName);
            _isDirty = false;
            _isUserView = true;
        }
        
        private void ctlAddEditViews_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            // Only reapplies layout and filter to the rows already loaded; it does not query the
            // data again.
            SetupGrid();
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            // Rows alternate between two white shades; any exception while styling is ignored so
            // painting goes on.
            try
            {
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = isOdd ? Colours.TORRAZODarkWhite : Colours.TORRAZOLightWhite;
            }
            catch { }
        }

        /// <summary>
        /// The empty override does not call the base method, so focusing a row triggers nothing
        /// here.
        /// </summary>
        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
          }

    }
}
