/*
 * Base for dashboard user controls: it holds the selection criteria and company id passed at
 * construction and exposes them to derived controls. On Load it sets up help, re-applies the
 * criteria, clears the dirty flag and then calls the virtual LoadControl. Derived classes supply
 * the hooks that throw or do nothing here (SaveChanges, RefreshControl, ShowCustomDirtyDialog and
 * the grid overloads), and they raise navigation, close and refresh events through the helper
 * methods. Grid support covers shared styling and event wiring that forwards real data rows to
 * virtual overloads, header-click sort toggling, per-operator layout files, and a progress panel
 * shown around tasks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Threading.Tasks;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWaitForm;
using DevExpress.XtraTreeList;

using DaltaRen.UI.Controls.Interfaces;
using DaltaRen.UI.Controls.EventArguments;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models.Enums;
using DevExpress.Data;
namespace DaltaRen.UI.Controls.Base
{
    public class BureauUserControl : DevExpress.XtraEditors.XtraUserControl, IBureauUserControl
    {
        public event EventHandler<SetActiveControlArgs> SetActiveControlEvent;
        public event EventHandler<RequestDashboardCloseArgs> RequestDashboardCloseEvent;
        public event EventHandler<DashboardRefreshArgs> DashboardRefreshEvent;

        private SelectionCriteria _selectionCriteria;
        private int _companyId;

        public SelectionCriteria SelectionCriteria
        {
            get { return _selectionCriteria; }
        }

        public PayFrequency Frequency
        {
            // Casts the criteria's raw pay-frequency value to the PayFrequency enum; no range
            // check is made, so an undefined value passes through as an unnamed enum value.
            get { return (PayFrequency)_selectionCriteria.Period.PayFrequency; }

        }

        public int PayPeriod
        {
            get { return _selectionCriteria.Period.PayPeriod; }

        }

        public int TaxYear
        {
            get { return _selectionCriteria.Period.TaxYear; }

        }
        
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        public bool CustomDirtyDialog
        {
            get { return _customDirtyDialog; }
        }

        protected bool _isLoading = true;

        public bool IsLoading
        {
            get { return _isLoading; }
        }

        public int CompanyId
        {
            get { return _companyId; }
        }

        public int OperatorId
        {
            get
            {
                // A null UserID reads as 0.
                return _selectionCriteria.Who.UserID.GetValueOrDefault(0);
            }
        }

        public bool IncludeSubordinates
        {
            // True when the criteria do not target a single individual.
            get { return !_selectionCriteria.Who.Individual; }
        }
        public int MyOperatorId
        {
            get { return _selectionCriteria.Who.MyUserID; }
        }

        public bool IsBusy { get; set; }

        private bool _isReadOnlyControl;

        public bool IsReadOnlyControl
        {
            get { return _isReadOnlyControl; }
        }

        /// <summary>
        /// The parameterless form builds empty criteria and uses -1 as the "no company" value, as
        /// does the criteria-only constructor below.
        /// </summary>
        public BureauUserControl()
        {
            InitializeComponent();
            _selectionCriteria = new SelectionCriteria();
            _companyId = -1;
        }

        protected BureauUserControl(SelectionCriteria selectionCriteria)
        {
            InitializeComponent();
            _selectionCriteria = selectionCriteria;
            _companyId = -1;
        }

        protected BureauUserControl(SelectionCriteria selectionCriteria, int companyId, bool isReadOnlyControl = false)
        {
            InitializeComponent();
            _selectionCriteria = selectionCriteria;
            _companyId = companyId;
            _isReadOnlyControl = isReadOnlyControl;
        }

        /// <summary>
        /// Runs from the Load event. The dirty flag is cleared after SetSelectionCriteria, so
        /// anything marked dirty while the criteria are applied is reset before LoadControl runs
        /// last.
        /// </summary>
        private void InitialiseBureauUserControl()
        {
            hlpHelp.HelpNamespace = FileUtilities.HelpFilePath();
            hlpHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            SetSelectionCriteria(_selectionCriteria);
            _isDirty = false;
            LoadControl();
        }

        /// <summary>
        /// Empty hook that derived controls override to fill themselves; it is called once per
        /// Load, after the criteria are set.
        /// </summary>
        public virtual void LoadControl()
        {
        }

        /// <summary>
        /// Derived controls that can save must override this, because the base version always
        /// throws.
        /// </summary>
        public virtual bool SaveChanges()
        {
            throw new NotImplementedException("Save Changes function not implemented by Concrete class.");
        }

        /// <summary>
        /// Only clears the dirty flag; derived controls that hold edited data override this to
        /// discard it.
        /// </summary>
        public virtual void AbandonChanges()
        {
            _isDirty = false;
        }

        public virtual void SetHelpKeyword(string helpKeyword)
        {
            hlpHelp.SetHelpKeyword(this, helpKeyword);
        }

        /// <summary>
        /// Replaces the criteria and refreshes only when IsLoading is false. _isLoading starts true
        /// and this class never clears it, so derived controls decide when later criteria changes
        /// trigger RefreshControl.
        /// </summary>
        public virtual void SetSelectionCriteria(SelectionCriteria selectionCriteria)
        {
            _selectionCriteria = selectionCriteria;
            if (!IsLoading)
            {
                RefreshControl();
            }
        }

        public virtual void RefreshControl()
        {
            throw new NotImplementedException("Refresh Form function not implemented by Concrete class.");
        }

        /// <summary>
        /// Raises the navigation event only when there are subscribers. The source control id comes
        /// from matching ToString() against BureauControlId descriptions. The company id is unboxed
        /// from the dictionary under the CompanyPkey description key, so the entry must exist and
        /// hold an int, or the cast throws.
        /// </summary>
        public void SetActiveControl(BureauControlId id, ControlParameters parameters)
        {
            if (SetActiveControlEvent != null)
            {
                BureauControlId uiControl = this.ToString().GetEnumValueFromDescription<BureauControlId>();
                SetActiveControlEvent(this, new SetActiveControlArgs(id, uiControl, (int)parameters.Parameters[ParameterKey.CompanyPkey.GetDescription()], parameters));
            }
        }

        /// <summary>
        /// Builds the parameter dictionary with the company id and read-only flag under their
        /// description keys, which satisfies the lookup in the other overload.
        /// </summary>
        public void SetActiveControl(BureauControlId id, int companyId, bool controlIsReadOnly = false)
        {
            var parameters = new ControlParameters();
            parameters.Parameters.Add(ParameterKey.CompanyPkey.GetDescription(), companyId);
            parameters.Parameters.Add(ParameterKey.ControlIsReadOnly.GetDescription(), controlIsReadOnly);
            SetActiveControl(id, parameters);
        }

        /// <summary>
        /// The company id is nullable and is passed to the host unchanged.
        /// </summary>
        public void RequestDashboardClose(int? CompanyID)
        {
            if (RequestDashboardCloseEvent != null)
            {
                RequestDashboardCloseEvent(this, new RequestDashboardCloseArgs(CompanyID));
            }
        }

        /// <summary>
        /// The refresh event always carries true.
        /// </summary>
        public void DashboardRefresh()
        {
            if (DashboardRefreshEvent != null)
            {
                DashboardRefreshEvent(this, new DashboardRefreshArgs(true));
            }
        }

        /// <summary>
        /// Creates the hidden, fill-docked progress panel and loads the image lists from the
        /// resource file. Most lists hold a normal image at index 0 and a disabled one at index 1,
        /// but the back list has only index 0. It also hooks Load, which drives
        /// InitialiseBureauUserControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BureauUserControl));
            this.pnlProgress = new DevExpress.XtraWaitForm.ProgressPanel();
            this.imgListCancel = new System.Windows.Forms.ImageList(this.components);
            this.imgListSave = new System.Windows.Forms.ImageList(this.components);
            this.imgListLeftArrow = new System.Windows.Forms.ImageList(this.components);
            this.imgListRightArrow = new System.Windows.Forms.ImageList(this.components);
            this.imgListBack = new System.Windows.Forms.ImageList(this.components);
            this.imgListUpArrow = new System.Windows.Forms.ImageList(this.components);
            this.imgListDownArrow = new System.Windows.Forms.ImageList(this.components);
            this.imgListMarkComplete = new System.Windows.Forms.ImageList(this.components);
            this.imgListMarkNotRequired = new System.Windows.Forms.ImageList(this.components);
            this.imgListRun = new System.Windows.Forms.ImageList(this.components);
            this.imgListApplyToClients = new System.Windows.Forms.ImageList(this.components);
            this.imgListSelectAll = new System.Windows.Forms.ImageList(this.components);
            this.hlpHelp = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.AnimationAcceleration = 5F;
            this.pnlProgress.AnimationSpeed = 5F;
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.BarAnimationElementThickness = 2;
            this.pnlProgress.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlProgress.Dock = DockStyle.Fill;
            this.hlpHelp.SetHelpNavigator(this.pnlProgress, System.Windows.Forms.HelpNavigator.Topic);
            this.pnlProgress.Location = new System.Drawing.Point(0, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.hlpHelp.SetShowHelp(this.pnlProgress, true);
            this.pnlProgress.Size = new System.Drawing.Size(345, 189);
            this.pnlProgress.TabIndex = 1;
            this.pnlProgress.Visible = false;
            this.pnlProgress.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
            this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
            // 
            // imgListSave
            // 
            this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
            this.imgListSave.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSave.Images.SetKeyName(0, "82641-save-v1.png");
            this.imgListSave.Images.SetKeyName(1, "82641-save-disabled-v1.png");
            // 
            // imgListLeftArrow
            // 
            this.imgListLeftArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLeftArrow.ImageStream")));
            this.imgListLeftArrow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListLeftArrow.Images.SetKeyName(0, "82643-left-arrow-v3.png");
            this.imgListLeftArrow.Images.SetKeyName(1, "82643-left-arrow-disabled-v3.png");
            // 
            // imgListRightArrow
            // 
            this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
            this.imgListRightArrow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
            this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
            // 
            // imgListBack
            // 
            this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
            this.imgListBack.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
            // 
            // imgListUpArrow
            // 
            this.imgListUpArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUpArrow.ImageStream")));
            this.imgListUpArrow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-disabled-v3.png");
            // 
            // imgListDownArrow
            // 
            this.imgListDownArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDownArrow.ImageStream")));
            this.imgListDownArrow.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListDownArrow.Images.SetKeyName(0, "83643-move-task-down-v3.png");
            this.imgListDownArrow.Images.SetKeyName(1, "83643-move-task-down-disabled-v3.png");
            // 
            // imgListMarkComplete
            // 
            this.imgListMarkComplete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkComplete.ImageStream")));
            this.imgListMarkComplete.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListMarkComplete.Images.SetKeyName(0, "82643-mark-task-complete-v1.png");
            this.imgListMarkComplete.Images.SetKeyName(1, "82643-mark-task-complete-disabled-v1.png");
            // 
            // imgListMarkNotRequired
            // 
            this.imgListMarkNotRequired.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkNotRequired.ImageStream")));
            this.imgListMarkNotRequired.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListMarkNotRequired.Images.SetKeyName(0, "82643-mark-task-not-required-v1.png");
            this.imgListMarkNotRequired.Images.SetKeyName(1, "82643-mark-task-not-required-disabled-v1.png");
            // 
            // imgListRun
            // 
            this.imgListRun.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRun.ImageStream")));
            this.imgListRun.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListRun.Images.SetKeyName(0, "83644-run-v1.png");
            this.imgListRun.Images.SetKeyName(1, "83644-run-disabled-v1.png");
            // 
            // imgListApplyToClients
            // 
            this.imgListApplyToClients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListApplyToClients.ImageStream")));
            this.imgListApplyToClients.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListApplyToClients.Images.SetKeyName(0, "83643-apply-to-clients-v1.png");
            this.imgListApplyToClients.Images.SetKeyName(1, "83643-apply-to-clients-disabled-v1.png");
            // 
            // BureauUserControl
            // 
            this.Controls.Add(this.pnlProgress);
            this.Name = "BureauUserControl";
            this.Size = new System.Drawing.Size(345, 189);
            this.Load += new System.EventHandler(this.BureauUserControl_Load);
            this.ResumeLayout(false);

        }

        private void BureauUserControl_Load(object sender, EventArgs e)
        {
            this.InitialiseBureauUserControl();
        }

        /// <summary>
        /// Saves a grid layout as XML under the operator's folder; for example, folder "Payroll",
        /// operator 12 and newName "Mine" give Bureau Dashboard\GridViews\Payroll\12\Mine.xml. A
        /// non-empty old name that differs from newName means a rename, so the old file is deleted.
        /// The filter stored in gridView.Tag is swapped in only while saving, and the user's live
        /// filter is then restored; Tag must be non-null.
        /// </summary>
        public void SaveGridView(GridView gridView, string newName, string name, string folder)
        {
            var path = GetUserViewPath(folder) + newName + ".xml";
            FileUtilities.CreateFolder(path, true);
            if (name != "" & name != newName)
            {
                DeleteUserView(name, folder);
            }
            var filterString = gridView.ActiveFilterString;
            gridView.ActiveFilterString = gridView.Tag.ToString();
            gridView.SaveLayoutToXml(path);
            gridView.ActiveFilterString = filterString;
        }

        public void DeleteUserView(string name, string folder)
        {
            var path = GetUserViewPath(folder) + name + ".xml";
            FileUtilities.DeleteFile(path, true);
        }

        /// <summary>
        /// Returns a relative path with a trailing backslash that is unique per folder name and per
        /// MyOperatorId, so each operator keeps separate saved views.
        /// </summary>
        public string GetUserViewPath(string controlName)
        {
            return "Bureau Dashboard\\GridViews\\" + controlName + "\\" + this.MyOperatorId + "\\";
        }

        /// <summary>
        /// Derived controls that set _customDirtyDialog are expected to override this; the base
        /// version always throws.
        /// </summary>
        public virtual DialogResult ShowCustomDirtyDialog()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Call after a task completes. A faulted task shows its inner exception message and
        /// returns false; with taskDescription "loading" the message reads "There was an error
        /// loading the details.". If building that message throws, the catch shows that exception
        /// instead. The finally block hides the progress panel on every path, and true means no
        /// exception was recorded.
        /// </summary>
        public bool PostTaskProcessing(Task task, ProgressPanel pnlProgress, PanelControl pnlBottom, string taskDescription, string taskTitle)
        {
            try
            {
                if (task.Exception != null)
                {
                    MessageBox.Show("There was an error " + taskDescription + " the details." +
                        Environment.NewLine + Environment.NewLine + "Error: " + task.Exception.InnerException.Message,
                        taskTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("There was an error " + taskDescription + " the details." +
                   Environment.NewLine + Environment.NewLine + "Error: " + exception.Message,
                   taskTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                HideProgress(pnlProgress, pnlBottom);
            }
            return true;

        }

        /// <summary>
        /// Fills the panel so it covers the control's content while a task runs; HideProgress
        /// undoes only the visibility.
        /// </summary>
        public void ShowProgress(ProgressPanel pnlProgress, PanelControl pnlBottom, string description)
        {
            pnlProgress.Description = description;
            pnlProgress.Dock = DockStyle.Fill;
            pnlProgress.Visible = true;
        }

        public void HideProgress(ProgressPanel pnlProgress, PanelControl pnlBottom)
        {

            pnlProgress.Visible = false;

        }

        /// <summary>
        /// Call once per view: each call attaches the handlers again, so a repeated call would run
        /// each header-click sort twice and undo the toggle. Built-in sorting is turned off so that
        /// header presses sort only through GridView_MouseDown and SortGrid. The even and odd
        /// colours are stored but show only if a derived class turns EnableAppearanceEvenRow or
        /// EnableAppearanceOddRow back on.
        /// </summary>
        protected virtual void SetGridDefaults(GridView gridView, bool allowColumnMove = false)
        {
            gridView.OptionsView.EnableAppearanceEvenRow = false;
            gridView.OptionsView.EnableAppearanceOddRow = false;
            gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            
            gridView.Appearance.HeaderPanel.BackColor = Color.FromArgb(51, 63, 72);
            gridView.Appearance.HeaderPanel.ForeColor = Color.FromArgb(255, 255, 255);
            gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridView.Appearance.EvenRow.BackColor = Color.FromArgb(224, 224, 224);
            gridView.Appearance.EvenRow.Options.UseBackColor = true;
            gridView.Appearance.OddRow.BackColor = Colours.TORRAZOBlack;
            gridView.Appearance.OddRow.Options.UseBackColor = true;
            gridView.Appearance.FocusedRow.BackColor = Colours.SelectedCardBackColour;
            gridView.Appearance.FocusedRow.Options.UseBackColor = true;

            // Set the font size to 10 for all grid elements
            gridView.Appearance.HeaderPanel.Font = new Font(gridView.Appearance.HeaderPanel.Font.FontFamily, 10f, gridView.Appearance.HeaderPanel.Font.Style);
            // Every new Font keeps the old family and style and changes only the size; the header,
            // row, group row and footer heights are all 36 so the 10-point text fits.
            gridView.ColumnPanelRowHeight = 36;
            gridView.Appearance.Row.Font = new Font(gridView.Appearance.Row.Font.FontFamily, 10f, gridView.Appearance.Row.Font.Style);
            gridView.RowHeight = 36;
            gridView.Appearance.GroupRow.Font = new Font(gridView.Appearance.GroupRow.Font.FontFamily, 10f, gridView.Appearance.GroupRow.Font.Style);
            gridView.Appearance.GroupFooter.Font = new Font(gridView.Appearance.GroupFooter.Font.FontFamily, 10f, gridView.Appearance.GroupFooter.Font.Style);
            gridView.GroupRowHeight = 36;
            gridView.Appearance.FooterPanel.Font = new Font(gridView.Appearance.FooterPanel.Font.FontFamily, 10f, gridView.Appearance.FooterPanel.Font.Style);
            gridView.FooterPanelHeight = 36;

            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;

            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;

            // Add Events
            gridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(GridView_RowClick);
            gridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(GridView_RowStyle);
            gridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridView_RowCellStyle);
            gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridView_FocusedRowChanged);
            gridView.DoubleClick += new EventHandler(GridView_DoubleClick);

            gridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(gridView_CustomDrawColumnHeader);

            gridView.MouseDown += new MouseEventHandler(GridView_MouseDown);

            gridView.OptionsCustomization.AllowSort = false;


        }

        /// <summary>
        /// Columns with no header colour of their own let the view's HeaderPanel colours paint over
        /// the skinned header; columns with their own colour are left unchanged.
        /// </summary>
        protected void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null) return;

            if (e.Column.AppearanceHeader.BackColor == Color.Empty)
            {
                e.Info.AllowColoring = true;
            }
        }

        /// <summary>
        /// Negative handles (group rows and special rows) are skipped. Parity comes from the row
        /// handle, so handle 3 gives isOdd true.
        /// </summary>
        protected virtual void GridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                bool isOdd = e.RowHandle % 2 != 0;
                GridView_RowStyle((GridView)sender, e, e.RowHandle, isOdd);
            }
        }

        /// <summary>
        /// Sends clicks to the focus hook as well, so clicking the row that already has focus still
        /// runs it, since no focus change fires then.
        /// </summary>
        protected void GridView_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.RowHandle >= 0)
                GridView_FocusedRowChanged((GridView)sender, e.RowHandle);
        }

        protected void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                var isOdd = e.RowHandle % 2 != 0;
                GridView_RowCellStyle((GridView)sender, e, e.Column, e.RowHandle, isOdd);
            }
        }

        /// <summary>
        /// Empty hook; derived controls set e.Appearance here for per-row colouring.
        /// </summary>
        protected virtual void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            // To be over written by child forms wishing to customise the rows with colour
        }
        /// <summary>
        /// Forwards only non-negative focused handles, so the hook never sees group rows or the "no
        /// row" state.
        /// </summary>
        protected void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (0 <= e.FocusedRowHandle)
            {
                GridView_FocusedRowChanged((GridView)sender, e.FocusedRowHandle); 
            }
        }

        protected virtual void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // To be over written by child forms
        }

        /// <summary>
        /// Ignores double-clicks on a column header or when no data row has focus. The hook
        /// receives the focused column and row, not the hit-tested cell.
        /// </summary>
        protected void GridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            if (view.GridControl == null)
                return;
            GridHitInfo hitInfo = view.CalcHitInfo(view.GridControl.PointToClient(Control.MousePosition));
            bool isLeftButton = ((MouseEventArgs)e).Button == MouseButtons.Left;
            if ((!hitInfo.InColumn) & (0 <= view.FocusedRowHandle))
                GridView_DoubleClick(view, view.FocusedColumn, view.FocusedRowHandle, isLeftButton);
        }

        protected virtual void GridView_DoubleClick(GridView gridView, GridColumn column, int row, bool isLeftButton)
        {
            // To be over written by child forms
        }

        protected virtual void GridView_RowCellStyle(GridView gridView, RowCellStyleEventArgs e, GridColumn column, int row, bool isOdd)
        {
            // To be over written by child forms wishing to customise the rows with colour
        }

        /// <summary>
        /// Hit-tests the current cursor position, and InColumn marks a press on a column header.
        /// </summary>
        protected void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gridView = (GridView)sender;
            GridHitInfo hti = gridView.CalcHitInfo(gridView.GridControl.PointToClient(Control.MousePosition)); 
            GridView_MouseDown(gridView, hti, hti.InColumn);
        }

        /// <summary>
        /// Only header presses sort; derived controls can override this to handle other areas of
        /// the grid.
        /// </summary>
        protected virtual void GridView_MouseDown(GridView gridView, GridHitInfo hti, bool inHeader)
        {
            if (!inHeader)
                return;
            SortGrid(gridView, hti.Column);
        }

        /// <summary>
        /// Toggles the direction when the clicked column already leads the sort, and otherwise
        /// starts ascending. For example, with Name sorted ascending, pressing Name gives
        /// descending, pressing it again gives ascending, and pressing Date gives ascending by
        /// Date.
        /// </summary>
        protected virtual void SortGrid(GridView gridView, GridColumn column)
        {
            bool ascending = true;
            if (0 < gridView.SortedColumns.Count)
                if (gridView.SortedColumns[0].FieldName == column.FieldName)
                    ascending = !(gridView.SortedColumns[0].SortOrder == ColumnSortOrder.Ascending);
            SortGrid(gridView, column, ascending);

        }

        /// <summary>
        /// Clears any existing sort first, so at most one column is ever sorted. Any exception is
        /// swallowed, and if it happens after ClearSorting the grid is left unsorted.
        /// </summary>
        protected virtual void SortGrid(GridView gridView, GridColumn column, bool ascending)
        {
            if (gridView == null || column == null) return;
            try
            {
                gridView.ClearSorting();
                gridView.Columns[column.FieldName].SortOrder = (ascending) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Set and read through IsDirty; InitialiseBureauUserControl and AbandonChanges reset it to
        /// false.
        /// </summary>
        protected bool _isDirty = false;
        private System.ComponentModel.IContainer components;
        protected DevExpress.XtraWaitForm.ProgressPanel pnlProgress;
        protected System.Windows.Forms.ImageList imgListSave;
        protected System.Windows.Forms.ImageList imgListLeftArrow;
        protected System.Windows.Forms.ImageList imgListRightArrow;
        protected System.Windows.Forms.ImageList imgListBack;
        protected System.Windows.Forms.ImageList imgListUpArrow;
        protected System.Windows.Forms.ImageList imgListDownArrow;
        protected System.Windows.Forms.ImageList imgListCancel;
        protected System.Windows.Forms.ImageList imgListMarkComplete;
        protected System.Windows.Forms.ImageList imgListMarkNotRequired;
        protected System.Windows.Forms.ImageList imgListRun;
        protected System.Windows.Forms.ImageList imgListApplyToClients;
        protected System.Windows.Forms.ImageList imgListSelectAll;
        protected System.Windows.Forms.HelpProvider hlpHelp;
        /// <summary>
        /// Read through CustomDirtyDialog; this class never sets it, so it stays false unless a
        /// derived control sets it.
        /// </summary>
        protected bool _customDirtyDialog;
    }
}
