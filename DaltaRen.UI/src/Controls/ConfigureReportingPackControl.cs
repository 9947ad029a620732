/*
 * Edits report pack templates in a DevExpress WinForms control whose template list is driven by an
 * AddEditControl. Each add, copy, save, cancel, delete, editing and selection event from that
 * control updates the template held by ConfigureReportingPackController, then reloads the form
 * through LoadReportPackTemplate. Editing locks every control except the add/edit bar and the
 * client label, and add, save, cancel, copy and delete unlock them again through the recursive
 * DisableControls. The _copyingTemplate flag is set by a copy and then used and cleared by the
 * next add or save, or cleared by a cancel. ReportPackTemplateLoading is raised only around
 * EnableDisableReportSettings calls.
 */
using DaltaRen.Data;
using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Business.Models;
using DaltaRen.UI.Components;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DaltaRen.UI.Controls.Utility;
using DaltaRen.UI.Controls.EventArguments;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DaltaRen.Data.Models.Base;
using DaltaRen.Business.Utility;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureReportingPackControl : BureauUserControl
    {
        #region private const

        private const int NO_CLIENT = -1;

        #endregion private const

        #region private fields

        private ConfigureReportingPackController _controller;
        private bool _addingOrRemovingReport = false;
        private ReportPackType _packToChangeTo;
        private int _lastSelectedIndex = 0;
        private bool _skipIndexChangeCheck = false;
        private bool _copyingTemplate = false;
        private bool _skipValidation = false;
        private bool m_blnPopulatingDistributionControl;
        private ListBoxControl AvailReportListbox;
        private ListBoxControl ReportPackListbox;
        private string lastOutputFolder;

        #endregion private fields

        #region Controls

        private IContainer components;
        private AccordionControl acReportPacks;
        private AccordionControlElement aceReportPack1;
        private ColorDialog colorDialog1;
        private PanelControl panelControl3;
        private AccordionControl acAvailableReports;
        private AccordionContentContainer accSummaries;
        private AccordionControlElement acePayslips;
        private AccordionControlElement aceSummaries;
        private AccordionContentContainer accPayslips;
        private AccordionContentContainer accBACSSchedules;
        private AccordionContentContainer accMultiPeriod;
        private AccordionControlElement aceBACSSchedules;
        private AccordionControlElement aceMultiPeriod;
        private BureauSimpleButton cmdPayslipsAddReports;
        private BureauSimpleButton cmdReportPack1RemoveReports;
        private SimpleButton cmdApply;
        private BureauSimpleButton cmdApplyToClients;
        private BureauSimpleButton cmdSave;
        private BureauSimpleButton cmdCancel;
        private AccordionContentContainer accReportPack1SelectedReports;
        private SimpleButton cmdBACSBrowse;
        private TextEdit txtBACSOutput;
        private LabelControl lblBACSOutputFolder;
        private ComboBoxEdit cboPrinter;
        private LabelControl lblPrinter;
        private LabelControl lblDistribType;
        private CheckEdit chkZipPack;
        private LabelControl lblOutputFolder;
        private TextEdit txtOutputFolder;
        private SimpleButton cmdOutputFolderBrowse;
        private AccordionControlElement aceReportPack2;
        private AccordionContentContainer accReportPack3SelectedReports;
        private AccordionContentContainer accReportPack4SelectedReports;
        private AccordionControlElement aceReportPack3;
        private AccordionControlElement aceReportPack4;
        private BureauSimpleButton cmdReportPack3RemoveReports;
        private BureauSimpleButton cmdReportPack4RemoveReports;
        private AccordionControlElement aceMiscellaneous;
        private AccordionControlElement aceAdvancedReport;
        private AccordionContentContainer accMiscellaneous;
        private AccordionContentContainer accAdvancedReport;
        private ListBoxControl lstPayslips;
        private ListBoxControl lstReportPack1SelectedReports;
        private ListBoxControl lstReportPack3SelectedReports;
        private ListBoxControl lstReportPack4SelectedReports;
        private AccordionContentContainer accReportPack2SelectedReports;
        private ListBoxControl lstReportPack2SelectedReports;
        private AccordionContentContainer accYearEnd;
        private AccordionControlElement aceYearEnd;
        private AccordionControl acReportPackSettings;
        private AccordionContentContainer accSelectedReportSettings;
        private AccordionContentContainer accReportPackSettings;
        private AccordionContentContainer accEmailSettings;
        private AccordionControlElement aceSelectedReportSettings;
        private AccordionControlElement aceReportPackSettings;
        private AccordionControlElement aceEmailSettings;
        private BureauSimpleButton cmdReportPack2RemoveReports;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layReportPacksLayoutGroup;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private BureauSimpleButton cmdSummariesAddReports;
        private ListBoxControl lstSummaries;
        private BureauSimpleButton cmdAdvancedAddReports;
        private ListBoxControl lstAdvanced;
        private BureauSimpleButton cmdBACSAddReports;
        private ListBoxControl lstBACS;
        private BureauSimpleButton cmdMultiPeriodAddReports;
        private ListBoxControl lstMultiPeriod;
        private BureauSimpleButton cmdMiscellaneousAddReports;
        private ListBoxControl lstMiscellaneous;
        private BureauSimpleButton cmdYearEndAddReports;
        private ListBoxControl lstYearEnd;
        private AddEditControl ctlAddEditReportPacks;
        private FolderBrowserDialog folderBrowserDialog1;
        private CheckEdit chkShowReportPassword;
        private TextEdit txtReportPassword;
        private LabelControl lblReportPassword;
        private CheckEdit chkShowZipPassword;
        private TextEdit txtZipPassword;
        private LabelControl lblZipPassword;
        private LabelControl lblClientName;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl lblReplyToAddress;
        private LabelControl lblEmailAddress;
        private TextEdit txtEmailSubject;
        private LabelControl lblEmailSubject;
        private TextEdit txtEmailAddress;
        private LabelControl lblEmailBody;
        private MemoEdit memSignature;
        private LabelControl lblEmailSig;
        private MemoEdit memEmailBody;
        private TextEdit txtEmailReplyTo;
        private EmptySpaceItem emptySpaceItem1;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl lblSortBy;
        private LabelControl lblOutputFormat;
        private LabelControl lblReportName;
        private CheckedComboBoxEdit cboOutputFormat;
        private TextEdit txtReportType;
        private ComboBoxEdit cboSortBy;
        private TextEdit txtReportName;
        private SpinEdit spnCopies;
        private LabelControl lblReportType;
        private ComboBoxEdit cboDetailLevel;
        private LabelControl lblDetailLevel;
        private LabelControl lblCopies;
        private LabelControl lblTitle;
        private CheckedComboBoxEdit cboMultiDistribType;
        private CheckEdit chkUseClientEmailAddress;
        private CheckEdit chkDefaultSubfolders;

        #endregion Controls

        /// <summary>
        /// Win32 HideCaret from user32, called by ReadOnlyControl_GotFocus with the handle of a
        /// text editor's inner edit box.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int HideCaret(IntPtr hwnd);

        private Point _dragStartPoint = Point.Empty;
        #region Constructors / Loading Controls

        /// <summary>
        /// The controller is built from clientID before anything loads, and UserControlLoading is
        /// raised here before the Load event runs; viewOnly defaults to false.
        /// </summary>
        public ConfigureReportingPackControl(SelectionCriteria criteria, int clientID, bool viewOnly = false) : base(criteria)
        {
            InitializeComponent();

            _controller = new ConfigureReportingPackController(clientID);
            _controller.UserControlLoading = true;
            _controller.ViewOnly = viewOnly;
        }

        /// <summary>
        /// TemplateMode is tested before ViewOnly, so a control in template mode always gets the
        /// template help page, even when it is view-only.
        /// </summary>
        private void ConfigureReportingPackControl_Load(object sender, EventArgs e)
        {
            if (_controller.TemplateMode)
            {
                SetHelpKeyword("Report_Pack.htm");
            }
            else if (_controller.ViewOnly)
            {
                SetHelpKeyword("View_Report_Pack.htm");
            }
            else
            {
                SetHelpKeyword("Edit_Report_Packs.htm");
            }

            SetupReportingPackControl();
        }
        // Turns off the caret in read-only text editors
        private void ReadOnlyControl_GotFocus(object sender, EventArgs e)
        {
            // The caret belongs to the editor's inner MaskBox window, not the TextEdit itself, so
            // that handle is passed; senders that are not TextEdit are ignored.
            TextEdit txt = sender as TextEdit;
            if (txt != null)
            {
                HideCaret(txt.MaskBox.Handle);
            }

        }
        #endregion Constructors / Loading Controls

        #region AddEditControl events

        /// <summary>
        /// Completes an add, either a new empty template or a copy when OnCopy set
        /// _copyingTemplate, saves it at once and reloads the form from the stored record.
        /// </summary>
        private void ctlAddEditReportPacks_OnAdd(object sender, AddEditEventArgs e)
        {
            if (!(sender is AddEditControl))
                return;

            if (e.Item != null)
            {
                _controller.OrigReportPackTemplate = null;

                // The dirty state is read from the outgoing template before it is replaced below.
                e.IsDirty = _controller.ReportPackTemplate.IsDirty;

                if (_copyingTemplate)
                {
                    _controller.CopyReportPackTemplateExtended(e.Item.Name);
                }
                else
                {
                    _controller.ReportPackTemplate = _controller.CreateEmptyTemplate();
                }

                // Name and ID always come from the add item, overwriting whatever the copy or the
                // empty template carried.
                _controller.ReportPackTemplate.Name = e.Item.Name;
                _controller.ReportPackTemplate.ID = e.Item.ID;
            
                // Cleared before saving so a later add starts from an empty template unless
                // another copy is requested.
                _copyingTemplate = false;

                // The add counts as saved once the template has a stored ID. SaveChanges itself
                // gives false here even then, as its audit has no original template to compare.
                SaveChanges();
                if (_controller.ReportPackTemplate.ID > 0)
                {
                    e.Item.ID = _controller.ReportPackTemplate.ID;

                    // Reloads by the ID that the save assigned, so the form shows the stored
                    // record rather than the in-memory object.
                    LoadReportPackTemplate(_controller.ReportPackTemplate.ID, _controller.ReportPackTemplate.CompanyID, _controller.ReportPackTemplate.CompanyName);

                    SetupAddEditControl();
                }
                else
                {
                    // Reports the failure back to the add/edit control when the template got no
                    // stored ID.
                    e.SaveSuccessful = false;
                }
            }

            // The listed controls and their child controls keep their current enabled state, and
            // everything else on the form is re-enabled.
            var disableItems = new List<Control> {(Control) sender, ctlAddEditReportPacks, lblClientName};

            _controller.NumberOfReportsInPack(_controller.ActiveReportPack);

            DisableControls(false, this, disableItems);

            SetInitialStateOfAccordionControl();

            // Both buttons start disabled because the new template has just been saved.
            cmdSave.Enabled = false;
            cmdCancel.Enabled = false;
        }

        /// <summary>
        /// Discards pending edits and reloads a template from the store, after which the form shows
        /// stored values.
        /// </summary>
        private void ctlAddEditReportPacks_OnCancel(object sender, AddEditEventArgs e)
        {
            if (!(sender is AddEditControl))
                return;

            // Cleared first so the discarded edits no longer count as unsaved.
            _controller.ReportPackTemplate.IsDirty = false;

            var disableItems = new List<Control> { (Control)sender, ctlAddEditReportPacks, lblClientName };

            _controller.NumberOfReportsInPack(_controller.ActiveReportPack);

            DisableControls(false, this, disableItems);

            // In template mode the add/edit control's current item is reloaded with no company
            // (-1, ""). Otherwise the first template in the controller's list is loaded with its
            // own company ID and name. With no current item, ID 0 is loaded.
            if (ctlAddEditReportPacks.CurrentItem != null)
            {
                if (_controller.TemplateMode)
                {
                    LoadReportPackTemplate(ctlAddEditReportPacks.CurrentItem.ID, -1, "");
                }
                else
                {
                    LoadReportPackTemplate(_controller.ReportPackTemplates.First().ID, _controller.ReportPackTemplates.First().CompanyID, _controller.GetCompanyName(_controller.ReportPackTemplates.First().CompanyID));
                }
            }
            else
            {
                LoadReportPackTemplate(0, -1, "");
            }

            SetupAddEditControl();

            _controller.ReportPackTemplateLoading = true;
            // Report settings are enabled only when pack 1 holds at least one report, and the
            // selected report in that list is passed along (null when none is selected).
            EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack1SelectedReports.SelectedItem);
            _controller.ReportPackTemplateLoading = false;

            // Clears a pending copy so a cancelled copy does not turn the next add into a copy.
            _copyingTemplate = false;
        }

        /// <summary>
        /// Only marks the next add as a copy when an item is present; the copy itself happens in
        /// OnAdd or OnSave.
        /// </summary>
        private void ctlAddEditReportPacks_OnCopy(object sender, AddEditEventArgs e)
        {
            if (e.Item != null)
            {
                _copyingTemplate = true;
            }

            // Only the sender is left alone, so the client label is re-enabled here as well,
            // unlike after an add or save.
            var disableItems = new List<Control> { (AddEditControl)sender };

            _controller.NumberOfReportsInPack(_controller.ActiveReportPack);
            DisableControls(false, this, disableItems);
            ctlAddEditReportPacks.Focus();
        }

        /// <summary>
        /// Deletes the controller's current template, not e.Item itself, and then reloads whatever
        /// template the add/edit control now points to.
        /// </summary>
        private void ctlAddEditReportPacks_OnDelete(object sender, AddEditEventArgs e)
        {
            if (!(sender is AddEditControl))
                return;

            if (e.Item != null)
            {
                DeleteReportPackTemplate(_controller.ReportPackTemplate);
            }

            var disableItems = new List<Control> { (Control)sender };
            _controller.NumberOfReportsInPack(_controller.ActiveReportPack);
            DisableControls(false, this, disableItems);


            // Runs before the reload so CurrentItem reflects the shortened list. If the last
            // template was deleted, SetupAddEditControl clears CurrentItem, and template 0 is
            // loaded below.
            SetupAddEditControl();

            if (ctlAddEditReportPacks.CurrentItem != null)
            {
                if (_controller.TemplateMode)
                {
                    LoadReportPackTemplate(ctlAddEditReportPacks.CurrentItem.ID, -1, "");
                }
                else
                {
                    LoadReportPackTemplate(_controller.ReportPackTemplates.First().ID, _controller.ReportPackTemplates.First().CompanyID, _controller.GetCompanyName(_controller.ReportPackTemplates.First().CompanyID));
                }
            }
            else
            {
                LoadReportPackTemplate(0, -1, "");
            }

            _controller.ReportPackTemplateLoading = true;
            EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack1SelectedReports.SelectedItem);
            _controller.ReportPackTemplateLoading = false;
        }

        /// <summary>
        /// Locks the rest of the form while the add/edit control is in use. In add mode the
        /// template is marked dirty straight away.
        /// </summary>
        private void ctlAddEditReportPacks_OnEditing(object sender, AddEditEventArgs e)
        {
            if (!(sender is AddEditControl))
                return;

            ctlAddEditReportPacks.SetAddOnlyMode(false);

            if (ctlAddEditReportPacks.AddMode)
            {
                _controller.ReportPackTemplate.IsDirty = true;
            }

            var disableItems = new List<Control> { ctlAddEditReportPacks, lblClientName };
            // Everything except the add/edit control and the client label is disabled, including
            // the pack lists and the settings panes.
            DisableControls(true, this, disableItems);
            ctlAddEditReportPacks.Focus();
        }

        /// <summary>
        /// Saves the current template under the add/edit item's name and ID, applying a pending
        /// copy first.
        /// </summary>
        private void ctlAddEditReportPacks_OnSave(object sender, AddEditEventArgs e)
        {
            if (!(sender is AddEditControl))
                return;

            // Set unconditionally, so e.IsDirty below is always true whenever an item is present.
            _controller.ReportPackTemplate.IsDirty = true;

            if (e.Item != null)
            {
                e.IsDirty = _controller.ReportPackTemplate.IsDirty;
                if (_copyingTemplate)
                {
                    _controller.CopyReportPackTemplateExtended(e.Item.Name);
                }

                _controller.ReportPackTemplate.Name = e.Item.Name;
                _controller.ReportPackTemplate.ID = e.Item.ID;

                _copyingTemplate = false;

                // Validation is skipped only for this SaveChanges call and is restored after
                // either outcome.
                _skipValidation = true;
                // Unlike OnAdd, success here is judged by SaveChanges' own return value.
                if (SaveChanges())
                {
                    // The add/edit item takes the saved template's ID before the reload so both
                    // refer to the same record.
                    e.Item.ID = _controller.ReportPackTemplate.ID;

                    LoadReportPackTemplate(_controller.ReportPackTemplate.ID, _controller.ReportPackTemplate.CompanyID, _controller.ReportPackTemplate.CompanyName);

                    SetupAddEditControl();
                }
                else
                {
                    e.SaveSuccessful = false;
                }
                _skipValidation = false;
            }

            var disableItems = new List<Control> { (Control)sender, ctlAddEditReportPacks, lblClientName };
            _controller.NumberOfReportsInPack(_controller.ActiveReportPack);

            SetInitialStateOfAccordionControl();
            DisableControls(false, this, disableItems);
        }

        /// <summary>
        /// Loads the newly selected template with no company (-1, "") whatever the mode, then
        /// refreshes the report settings from pack 1. A null item changes nothing.
        /// </summary>
        private void ctlAddEditReportPacks_OnSelectedItemChanged(object sender, AddEditEventArgs e)
        {
            if (e.Item != null)
            {
                LoadReportPackTemplate(e.Item.ID, -1, "");

                _controller.ReportPackTemplateLoading = true;
                EnableDisableReportSettings(lstReportPack1SelectedReports.ItemCount == 0 ? false : true, (ReportPackReport)lstReportPack1SelectedReports.SelectedItem);
                _controller.ReportPackTemplateLoading = false;
            }
        }

        /// <summary>
        /// Answers the add/edit control's dirty check with this control's _isDirty.
        /// </summary>
        private void ctlAddEditReportPacks_OnCheckParentDirty(object sender, AddEditEventArgs e)
        {
            e.IsDirty = _isDirty;
        }

        #endregion AddEditControl events

        #region Disable Controls

        /// <summary>
        /// Refreshes the add/edit list from the controller's templates, sorted by name. With no
        /// templates it leaves adding as the only possible action.
        /// </summary>
        private void SetupAddEditControl()
        {
            ctlAddEditReportPacks.ItemDescription = "Report Pack Template";
            ctlAddEditReportPacks.ItemType = typeof(ReportPackTemplate);
            // ToList<IAddEditItem> copies the sorted templates into a new list typed as
            // IAddEditItem.
            ctlAddEditReportPacks.Items = _controller.ReportPackTemplates.OrderBy(x => x.Name).ToList<IAddEditItem>();

            if (_controller.ReportPackTemplates == null || _controller.ReportPackTemplates.Count == 0)
            {
                var disableItems = new List<Control> { ctlAddEditReportPacks, lblClientName };
                DisableControls(true, this, disableItems);
                // Add-only mode together with a null CurrentItem means the first template must be
                // created before anything else can be edited.
                ctlAddEditReportPacks.SetAddOnlyMode(true);
                ctlAddEditReportPacks.CurrentItem = null;
            }
        }

        /// <summary>
        /// Recursively sets Enabled to !disable on every child of controlParam, skipping ignored
        /// controls together with their whole subtree. A null ignore list toggles every control.
        /// </summary>
        private void DisableControls(bool disable, Control controlParam, List<Control> controlsToIgnore)
        {
            foreach (Control ctrl in controlParam.Controls)
            {
                // Ignored controls are matched by Name, not by reference, so any control that
                // shares a name with an ignored one is skipped too.
                if (controlsToIgnore == null || controlsToIgnore.Where(x => x.Name == ctrl.Name).Count() == 0)
                {
                    ctrl.Enabled = !disable;
                    // Recurses only into controls it has just toggled, so children of an ignored
                    // control keep their current state.
                    DisableControls(disable, ctrl, controlsToIgnore);
                }
            }

            // Runs once for each call, including each recursive call. For a form with two
            // childless controls, both toggled, SetDirtyState runs three times.
            SetDirtyState();
        }

        #endregion Disable Controls
    }
}
