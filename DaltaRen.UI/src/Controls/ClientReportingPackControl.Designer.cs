using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DaltaRen.Business.Utility;
using DaltaRen.UI.Controls.Base;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;

namespace DaltaRen.UI.Controls
{
    public class ClientReportingPackControl : BureauUserControl
    {
        #region Constructor
        public ClientReportingPackControl(SelectionCriteria criteria)
            : base(criteria)
        {
            InitializeComponent();
            SetHelpKeyword("Edit_Report_Packs.htm");

            cboSortBy.Properties.Items.Add("Name");
            cboSortBy.Properties.Items.Add("Code");
            cboSortBy.Properties.Items.Add("Department");

            cboDetailLevel.Properties.Items.Add("None");
            cboDetailLevel.Properties.Items.Add("Department");
            cboDetailLevel.Properties.Items.Add("Company");

            cboOutputFormat.Properties.Items.Add("Adobe PDF");
            cboOutputFormat.Properties.Items.Add("Microsoft Excel");
            cboOutputFormat.Properties.Items.Add("Excel Data Only");
            cboOutputFormat.Properties.Items.Add("Microsoft Word");
            cboOutputFormat.Properties.Items.Add("Use OpenPayslips");

            SetupSelectedReportGrid();
            Focus();
        }

        #endregion

        private void accordionControlElement3_Click(object sender, EventArgs e)
        {

        }

        private void aceReportSettings_Click(object sender, EventArgs e)
        {

        }


        private void ReportingPacks_Load(object sender, EventArgs e)
        {

        }

        private void cmdClose_Click(object sender, EventArgs e)
        {

        }

        private void chkSetReportPack_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtBatchName_EditValueChanged(object sender, EventArgs e)
        {

        }
        private void SetupSelectedReportGrid()
        {
            List<GridSelectedReportRecord> data = new List<GridSelectedReportRecord>();

            data.Add(new GridSelectedReportRecord
                (
                "Payroll Summary",
                "Code",
                "None",
                "Adobe PDF",
                "",
                1,
                false,
                "Default",
                ""
                ));

            data.Add(new GridSelectedReportRecord
               (
               "Variance",
               "Code",
               "Department",
               "Adobe PDF,Excel,Word",
               "******",
               1,
               false,
               "Default",
               ""
               ));

            data.Add(new GridSelectedReportRecord
               (
               "PayAway BACS",
               "Code",
               "None",
               "Adobe PDF",
               "",
               1,
               false,
               "Default",
               "Customer Folder C:"
               ));



            gridSelectedReports.DataSource = data;

            gridSelectedReports.Refresh();
        }

        #region Keep

        #endregion

        private void accordionContentContainer4_Click(object sender, EventArgs e)
        {

        }

        private void accordionContentContainer5_Click(object sender, EventArgs e)
        {

        }

        private void aceReportPack1_Click(object sender, EventArgs e)
        {

        }

        #region Variable Declarations

        #endregion

        #region Component Designer generated code
        public class GridSelectedReportRecord
        {
            public GridSelectedReportRecord(string reportName, string sortBy, string detailLevel, string outputFormat, string password, int copies, bool showPassword, string printer, string bacsFolder)
            {
                ReportName = reportName;
                SortBy = sortBy;
                DetailLevel = detailLevel;
                OutputFolder = outputFormat;
                Password = password;
                Copies = copies;
                ShowPassword = showPassword;
                Printer = printer;
                this.bacsFolder = bacsFolder;
            }
            private string _reportName
            {
                get;
                set;
            }


            public string ReportName
            {
                get
                {
                    return _reportName;
                }
                set
                {
                    _reportName = value;
                }
            }


            private string _sortBy
            {
                get;
                set;
            }


            public string SortBy
            {
                get
                {
                    return _sortBy;
                }
                set
                {
                    _sortBy = value;
                }
            }
            private string _detailLevel
            {
                get;
                set;
            }


            public string DetailLevel
            {
                get
                {
                    return _detailLevel;
                }
                set
                {
                    _detailLevel = value;
                }
            }
            private string _outputFolder
            {
                get;
                set;
            }


            public string OutputFolder
            {
                get
                {
                    return _outputFolder;
                }
                set
                {
                    _outputFolder = value;
                }
            }
            private string _password
            {
                get;
                set;
            }


            public string Password
            {
                get
                {
                    return _password;
                }
                set
                {
                    _password = value;
                }
            }
            private int _copies
            {
                get;
                set;
            }


            public int Copies
            {
                get
                {
                    return _copies;
                }
                set
                {
                    _copies = value;
                }
            }

            private bool _showPassword
            {
                get;
                set;
            }


            public bool ShowPassword
            {
                get
                {
                    return _showPassword;
                }
                set
                {
                    _showPassword = value;
                }
            }

            private string _printer
            {
                get;
                set;
            }


            public string Printer
            {
                get
                {
                    return _printer;
                }
                set
                {
                    _printer = value;
                }
            }


            private string _bacsFolder
            {
                get;
                set;
            }


            public string bacsFolder
            {
                get
                {
                    return _bacsFolder;
                }
                set
                {
                    _bacsFolder = value;
                }
            }


        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private AccordionControlElement aceReportSettings;
        private AccordionControlElement aceReportDetails;
        private AccordionControlElement acePrintDetails;
        private AccordionControlElement aceBACS;
        private AccordionControlElement aceReportPackSettings;
        private AccordionControlElement aceEmailSettings;
        private AccordionControlElement aceMainParameters;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl2;
        private AccordionControlElement aceReportPack1;
        private AccordionControlElement accordionControlElement2;
        private AccordionControlElement aceReportPack4;
        private AccordionControlElement aceReportPack3;
        private AccordionControlElement aceReportPack2;
        private AccordionControlElement accordionControlElement6;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer8;
        private AccordionControlElement accordionControlElement5;
        private LabelControl lblReportPackName;
        private SimpleButton cmdEdit;
        private SimpleButton cmdAdd;
        private SimpleButton cmdDelete;
        private AccordionControlElement aceReportPack;
        private AccordionControlElement accordionControlElement1;
        private ColorDialog colorDialog1;
        private ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl3;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer9;
        private AccordionControlElement accordionControlElement3;
        private AccordionControlElement accordionControlElement7;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer7;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer10;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer11;
        private AccordionControlElement accordionControlElement4;
        private AccordionControlElement accordionControlElement8;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private System.Windows.Forms.BindingSource gridSelectedReportRecordBindingSource;
        private AccordionControlElement accordionControlElement9;
        private AccordionControlElement accordionControlElement10;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMoveDown;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer1;
        private SimpleButton cmdBACSBrowse;
        private TextEdit txtBACSOutput;
        private LabelControl lblBACSOutputFolder;
        private SpinEdit spinEdit1;
        private ComboBoxEdit cboPrinter;
        private LabelControl lblPrinter;
        private LabelControl lblCopies;
        private CheckEdit chkPasswordShow;
        private TextEdit txtPassword;
        private LabelControl lblReportPassword;
        private CheckedComboBoxEdit cboOutputFormat;
        private ComboBoxEdit cboSortBy;
        private LabelControl lblReportName;
        private LabelControl lblOutputFormat;
        private ComboBoxEdit cboDetailLevel;
        private TextEdit textEdit1;
        private LabelControl lblSortBy;
        private LabelControl lblDetailLevel;
        private DevExpress.XtraGrid.GridControl gridSelectedReports;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSelectedReports;
        private DevExpress.XtraGrid.Columns.GridColumn colReportName;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer2;
        private CheckEdit checkEdit1;
        private LabelControl lblDistributionType;
        private CheckEdit chkZipReport;
        private ComboBoxEdit cboDistributionType;
        private TextEdit txtZippassword;
        private LabelControl lblOutputFolder;
        private LabelControl lblPassword;
        private TextEdit txtOutputFolder;
        private SimpleButton simpleButton1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer3;
        private SimpleButton simpleButton3;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl lblReplyToAddress;
        private TextEdit txtReplyToAddress;
        private MemoEdit memEmailBody;
        private LabelControl lblEmailBody;
        private LabelControl lblEmailSig;
        private LabelControl labelControl1;
        private TextEdit textEdit2;
        private DaltaRen.UI.Components.BureauSimpleButton cmdCancel;
        private DaltaRen.UI.Components.BureauSimpleButton cmdSave;
        private LabelControl lblTitle;
        private DaltaRen.UI.Components.BureauSimpleButton cmdMoveUp;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientReportingPackControl));
            this.aceReportSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportDetails = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.acePrintDetails = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceBACS = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPackSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceEmailSettings = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControl2 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionContentContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.cmdBACSBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtBACSOutput = new DevExpress.XtraEditors.TextEdit();
            this.lblBACSOutputFolder = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.cboPrinter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPrinter = new DevExpress.XtraEditors.LabelControl();
            this.lblCopies = new DevExpress.XtraEditors.LabelControl();
            this.chkPasswordShow = new DevExpress.XtraEditors.CheckEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblReportPassword = new DevExpress.XtraEditors.LabelControl();
            this.cboOutputFormat = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblReportName = new DevExpress.XtraEditors.LabelControl();
            this.lblOutputFormat = new DevExpress.XtraEditors.LabelControl();
            this.cboDetailLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.lblSortBy = new DevExpress.XtraEditors.LabelControl();
            this.lblDetailLevel = new DevExpress.XtraEditors.LabelControl();
            this.gridSelectedReports = new DevExpress.XtraGrid.GridControl();
            this.gridSelectedReportRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSelectedReports = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colReportName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.accordionContentContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.lblDistributionType = new DevExpress.XtraEditors.LabelControl();
            this.chkZipReport = new DevExpress.XtraEditors.CheckEdit();
            this.cboDistributionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtZippassword = new DevExpress.XtraEditors.TextEdit();
            this.lblOutputFolder = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.accordionContentContainer3 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblReplyToAddress = new DevExpress.XtraEditors.LabelControl();
            this.txtReplyToAddress = new DevExpress.XtraEditors.TextEdit();
            this.memEmailBody = new DevExpress.XtraEditors.MemoEdit();
            this.lblEmailBody = new DevExpress.XtraEditors.LabelControl();
            this.lblEmailSig = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.aceReportPack1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement9 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement10 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.aceReportPack4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.cmdMoveDown = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdMoveUp = new DaltaRen.UI.Components.BureauSimpleButton();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmdEdit = new DevExpress.XtraEditors.SimpleButton();
            this.cmdAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lblReportPackName = new DevExpress.XtraEditors.LabelControl();
            this.cmdDelete = new DevExpress.XtraEditors.SimpleButton();
            this.aceMainParameters = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement6 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionContentContainer8 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.cmdCancel = new DaltaRen.UI.Components.BureauSimpleButton();
            this.cmdSave = new DaltaRen.UI.Components.BureauSimpleButton();
            this.accordionControl3 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionContentContainer9 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionContentContainer7 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.accordionContentContainer11 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionContentContainer10 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement7 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElement8 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl2)).BeginInit();
            this.accordionControl2.SuspendLayout();
            this.accordionContentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBACSOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPasswordShow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedReportRecordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedReports)).BeginInit();
            this.accordionContentContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZipReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistributionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZippassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).BeginInit();
            this.accordionContentContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplyToAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmailBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl3)).BeginInit();
            this.accordionControl3.SuspendLayout();
            this.accordionContentContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlProgress.Appearance.Options.UseBackColor = true;
            this.pnlProgress.Size = new System.Drawing.Size(840, 700);
            // 
            // imgListCancel
            // 
            this.imgListCancel.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListCancel.ImageStream")));
            this.imgListCancel.Images.SetKeyName(0, "82641-cancel-v1.png");
            this.imgListCancel.Images.SetKeyName(1, "82641-cancel-disabled-v1.png");
            // 
            // imgListSave
            // 
            this.imgListSave.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSave.ImageStream")));
            this.imgListSave.Images.SetKeyName(0, "82641-save-v1.png");
            this.imgListSave.Images.SetKeyName(1, "82641-save-disabled-v1.png");
            // 
            // imgListLeftArrow
            // 
            this.imgListLeftArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLeftArrow.ImageStream")));
            this.imgListLeftArrow.Images.SetKeyName(0, "82643-left-arrow-v3.png");
            this.imgListLeftArrow.Images.SetKeyName(1, "82643-left-arrow-disabled-v3.png");
            // 
            // imgListRightArrow
            // 
            this.imgListRightArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListRightArrow.ImageStream")));
            this.imgListRightArrow.Images.SetKeyName(0, "82643-right-arrow-v3.png");
            this.imgListRightArrow.Images.SetKeyName(1, "82643-right-arrow-disabled-v3.png");
            // 
            // imgListBack
            // 
            this.imgListBack.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBack.ImageStream")));
            this.imgListBack.Images.SetKeyName(0, "82641-back-v2.png");
            // 
            // imgListUpArrow
            // 
            this.imgListUpArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListUpArrow.ImageStream")));
            this.imgListUpArrow.Images.SetKeyName(0, "83643-move-task-up-v3.png");
            this.imgListUpArrow.Images.SetKeyName(1, "83643-move-task-up-disabled-v3.png");
            // 
            // imgListDownArrow
            // 
            this.imgListDownArrow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListDownArrow.ImageStream")));
            this.imgListDownArrow.Images.SetKeyName(0, "83643-move-task-down-v3.png");
            this.imgListDownArrow.Images.SetKeyName(1, "83643-move-task-down-disabled-v3.png");
            // 
            // imgListMarkComplete
            // 
            this.imgListMarkComplete.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkComplete.ImageStream")));
            this.imgListMarkComplete.Images.SetKeyName(0, "82643-mark-task-complete-v1.png");
            this.imgListMarkComplete.Images.SetKeyName(1, "82643-mark-task-complete-disabled-v1.png");
            // 
            // imgListMarkNotRequired
            // 
            this.imgListMarkNotRequired.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListMarkNotRequired.ImageStream")));
            this.imgListMarkNotRequired.Images.SetKeyName(0, "82643-mark-task-not-required-v1.png");
            this.imgListMarkNotRequired.Images.SetKeyName(1, "82643-mark-task-not-required-disabled-v1.png");
            // 
            // aceReportSettings
            // 
            this.aceReportSettings.Appearance.Normal.Image = ((System.Drawing.Image)(resources.GetObject("aceReportSettings.Appearance.Normal.Image")));
            this.aceReportSettings.Appearance.Normal.Options.UseImage = true;
            this.aceReportSettings.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceReportDetails,
            this.acePrintDetails,
            this.aceBACS});
            this.aceReportSettings.Expanded = true;
            this.aceReportSettings.Name = "aceReportSettings";
            this.aceReportSettings.Text = "Report Settings";
            this.aceReportSettings.Click += new System.EventHandler(this.aceReportSettings_Click);
            // 
            // aceReportDetails
            // 
            this.aceReportDetails.Expanded = true;
            this.aceReportDetails.Name = "aceReportDetails";
            this.aceReportDetails.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportDetails.Text = "Report Details";
            // 
            // acePrintDetails
            // 
            this.acePrintDetails.Expanded = true;
            this.acePrintDetails.Name = "acePrintDetails";
            this.acePrintDetails.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.acePrintDetails.Text = "Print Details";
            // 
            // aceBACS
            // 
            this.aceBACS.Expanded = true;
            this.aceBACS.Name = "aceBACS";
            this.aceBACS.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceBACS.Text = "BACS";
            // 
            // aceReportPackSettings
            // 
            this.aceReportPackSettings.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceReportPack});
            this.aceReportPackSettings.Expanded = true;
            this.aceReportPackSettings.Name = "aceReportPackSettings";
            this.aceReportPackSettings.Text = "Report Pack Settings";
            // 
            // aceReportPack
            // 
            this.aceReportPack.Expanded = true;
            this.aceReportPack.Name = "aceReportPack";
            this.aceReportPack.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.aceReportPack.Text = "Settings";
            // 
            // aceEmailSettings
            // 
            this.aceEmailSettings.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement1});
            this.aceEmailSettings.Expanded = true;
            this.aceEmailSettings.Name = "aceEmailSettings";
            this.aceEmailSettings.Text = "Email Settings";
            // 
            // accordionControlElement1
            // 
            this.accordionControlElement1.Expanded = true;
            this.accordionControlElement1.Name = "accordionControlElement1";
            this.accordionControlElement1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement1.Text = "Settings";
            // 
            // accordionControl2
            // 
            this.accordionControl2.Appearance.AccordionControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.accordionControl2.Appearance.AccordionControl.Options.UseBackColor = true;
            this.accordionControl2.Appearance.Group.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.accordionControl2.Appearance.Group.Normal.ForeColor = System.Drawing.Color.White;
            this.accordionControl2.Appearance.Group.Normal.Options.UseBackColor = true;
            this.accordionControl2.Appearance.Group.Normal.Options.UseForeColor = true;
            this.accordionControl2.Appearance.ItemWithContainer.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.accordionControl2.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.accordionControl2.Appearance.ItemWithContainer.Normal.Options.UseBackColor = true;
            this.accordionControl2.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.accordionControl2.Controls.Add(this.accordionContentContainer1);
            this.accordionControl2.Controls.Add(this.accordionContentContainer2);
            this.accordionControl2.Controls.Add(this.accordionContentContainer3);
            this.accordionControl2.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.aceReportPack1,
            this.aceReportPack2,
            this.aceReportPack3,
            this.aceReportPack4});
            this.accordionControl2.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.accordionControl2.Location = new System.Drawing.Point(303, 103);
            this.accordionControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.accordionControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.accordionControl2.Name = "accordionControl2";
            this.accordionControl2.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
            this.accordionControl2.Size = new System.Drawing.Size(534, 495);
            this.accordionControl2.TabIndex = 7;
            this.accordionControl2.Text = "accordionControl2";
            // 
            // accordionContentContainer1
            // 
            this.accordionContentContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer1.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer1.Controls.Add(this.cmdBACSBrowse);
            this.accordionContentContainer1.Controls.Add(this.txtBACSOutput);
            this.accordionContentContainer1.Controls.Add(this.lblBACSOutputFolder);
            this.accordionContentContainer1.Controls.Add(this.spinEdit1);
            this.accordionContentContainer1.Controls.Add(this.cboPrinter);
            this.accordionContentContainer1.Controls.Add(this.lblPrinter);
            this.accordionContentContainer1.Controls.Add(this.lblCopies);
            this.accordionContentContainer1.Controls.Add(this.chkPasswordShow);
            this.accordionContentContainer1.Controls.Add(this.txtPassword);
            this.accordionContentContainer1.Controls.Add(this.lblReportPassword);
            this.accordionContentContainer1.Controls.Add(this.cboOutputFormat);
            this.accordionContentContainer1.Controls.Add(this.cboSortBy);
            this.accordionContentContainer1.Controls.Add(this.lblReportName);
            this.accordionContentContainer1.Controls.Add(this.lblOutputFormat);
            this.accordionContentContainer1.Controls.Add(this.cboDetailLevel);
            this.accordionContentContainer1.Controls.Add(this.textEdit1);
            this.accordionContentContainer1.Controls.Add(this.lblSortBy);
            this.accordionContentContainer1.Controls.Add(this.lblDetailLevel);
            this.accordionContentContainer1.Controls.Add(this.gridSelectedReports);
            this.accordionContentContainer1.Name = "accordionContentContainer1";
            this.accordionContentContainer1.Size = new System.Drawing.Size(517, 257);
            this.accordionContentContainer1.TabIndex = 1;
            // 
            // cmdBACSBrowse
            // 
            this.cmdBACSBrowse.Location = new System.Drawing.Point(495, 224);
            this.cmdBACSBrowse.Name = "cmdBACSBrowse";
            this.cmdBACSBrowse.Size = new System.Drawing.Size(17, 19);
            this.cmdBACSBrowse.TabIndex = 56;
            this.cmdBACSBrowse.Text = "...";
            // 
            // txtBACSOutput
            // 
            this.txtBACSOutput.EditValue = "c:\\Earnie\\BACS\\Output";
            this.txtBACSOutput.Location = new System.Drawing.Point(360, 223);
            this.txtBACSOutput.Name = "txtBACSOutput";
            this.txtBACSOutput.Size = new System.Drawing.Size(129, 20);
            this.txtBACSOutput.TabIndex = 55;
            // 
            // lblBACSOutputFolder
            // 
            this.lblBACSOutputFolder.Location = new System.Drawing.Point(262, 226);
            this.lblBACSOutputFolder.Name = "lblBACSOutputFolder";
            this.lblBACSOutputFolder.Size = new System.Drawing.Size(96, 13);
            this.lblBACSOutputFolder.TabIndex = 54;
            this.lblBACSOutputFolder.Text = "BACS Output Folder";
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(360, 178);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit1.Properties.MaxLength = 2;
            this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinEdit1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit1.Size = new System.Drawing.Size(39, 20);
            this.spinEdit1.TabIndex = 53;
            // 
            // cboPrinter
            // 
            this.cboPrinter.EditValue = "<MainOffice>Colour-HP";
            this.cboPrinter.Location = new System.Drawing.Point(360, 152);
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboPrinter.Size = new System.Drawing.Size(146, 20);
            this.cboPrinter.TabIndex = 52;
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(262, 155);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(32, 13);
            this.lblPrinter.TabIndex = 51;
            this.lblPrinter.Text = "Printer";
            // 
            // lblCopies
            // 
            this.lblCopies.Location = new System.Drawing.Point(262, 181);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Size = new System.Drawing.Size(61, 13);
            this.lblCopies.TabIndex = 50;
            this.lblCopies.Text = "No of Copies";
            // 
            // chkPasswordShow
            // 
            this.chkPasswordShow.Location = new System.Drawing.Point(451, 112);
            this.chkPasswordShow.Name = "chkPasswordShow";
            this.chkPasswordShow.Properties.Caption = "Show";
            this.chkPasswordShow.Size = new System.Drawing.Size(55, 19);
            this.chkPasswordShow.TabIndex = 48;
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "PASSWORD";
            this.txtPassword.Location = new System.Drawing.Point(360, 111);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(85, 20);
            this.txtPassword.TabIndex = 49;
            // 
            // lblReportPassword
            // 
            this.lblReportPassword.Location = new System.Drawing.Point(262, 114);
            this.lblReportPassword.Name = "lblReportPassword";
            this.lblReportPassword.Size = new System.Drawing.Size(82, 13);
            this.lblReportPassword.TabIndex = 46;
            this.lblReportPassword.Text = "Report Password";
            // 
            // cboOutputFormat
            // 
            this.cboOutputFormat.Location = new System.Drawing.Point(360, 85);
            this.cboOutputFormat.Name = "cboOutputFormat";
            this.cboOutputFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboOutputFormat.Size = new System.Drawing.Size(146, 20);
            this.cboOutputFormat.TabIndex = 47;
            // 
            // cboSortBy
            // 
            this.cboSortBy.EditValue = "Name";
            this.cboSortBy.Location = new System.Drawing.Point(360, 33);
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSortBy.Size = new System.Drawing.Size(146, 20);
            this.cboSortBy.TabIndex = 39;
            // 
            // lblReportName
            // 
            this.lblReportName.Location = new System.Drawing.Point(262, 10);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(63, 13);
            this.lblReportName.TabIndex = 41;
            this.lblReportName.Text = "Report Name";
            // 
            // lblOutputFormat
            // 
            this.lblOutputFormat.Location = new System.Drawing.Point(262, 88);
            this.lblOutputFormat.Name = "lblOutputFormat";
            this.lblOutputFormat.Size = new System.Drawing.Size(71, 13);
            this.lblOutputFormat.TabIndex = 45;
            this.lblOutputFormat.Text = "Output Format";
            // 
            // cboDetailLevel
            // 
            this.cboDetailLevel.EditValue = "Code";
            this.cboDetailLevel.Location = new System.Drawing.Point(360, 59);
            this.cboDetailLevel.Name = "cboDetailLevel";
            this.cboDetailLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDetailLevel.Size = new System.Drawing.Size(146, 20);
            this.cboDetailLevel.TabIndex = 40;
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "Payroll Summary";
            this.textEdit1.Location = new System.Drawing.Point(360, 7);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(146, 20);
            this.textEdit1.TabIndex = 44;
            // 
            // lblSortBy
            // 
            this.lblSortBy.Location = new System.Drawing.Point(262, 36);
            this.lblSortBy.Name = "lblSortBy";
            this.lblSortBy.Size = new System.Drawing.Size(35, 13);
            this.lblSortBy.TabIndex = 42;
            this.lblSortBy.Text = "Sort By";
            // 
            // lblDetailLevel
            // 
            this.lblDetailLevel.Location = new System.Drawing.Point(262, 62);
            this.lblDetailLevel.Name = "lblDetailLevel";
            this.lblDetailLevel.Size = new System.Drawing.Size(55, 13);
            this.lblDetailLevel.TabIndex = 43;
            this.lblDetailLevel.Text = "Detail Level";
            // 
            // gridSelectedReports
            // 
            this.gridSelectedReports.DataMember = null;
            this.gridSelectedReports.DataSource = this.gridSelectedReportRecordBindingSource;
            this.gridSelectedReports.Location = new System.Drawing.Point(16, 3);
            this.gridSelectedReports.MainView = this.gridViewSelectedReports;
            this.gridSelectedReports.Name = "gridSelectedReports";
            this.gridSelectedReports.Size = new System.Drawing.Size(240, 242);
            this.gridSelectedReports.TabIndex = 10;
            this.gridSelectedReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelectedReports});
            // 
            // gridSelectedReportRecordBindingSource
            // 
            this.gridSelectedReportRecordBindingSource.DataSource = typeof(DaltaRen.UI.Controls.ClientReportingPackControl.GridSelectedReportRecord);
            // 
            // gridViewSelectedReports
            // 
            this.gridViewSelectedReports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReportName});
            this.gridViewSelectedReports.GridControl = this.gridSelectedReports;
            this.gridViewSelectedReports.Name = "gridViewSelectedReports";
            this.gridViewSelectedReports.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inline;
            this.gridViewSelectedReports.OptionsBehavior.ReadOnly = true;
            this.gridViewSelectedReports.OptionsEditForm.ActionOnModifiedRowChange = DevExpress.XtraGrid.Views.Grid.EditFormModifiedAction.RequireRowValidation;
            this.gridViewSelectedReports.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewSelectedReports.OptionsView.ShowGroupPanel = false;
            // 
            // colReportName
            // 
            this.colReportName.FieldName = "ReportName";
            this.colReportName.Name = "colReportName";
            this.colReportName.Visible = true;
            this.colReportName.VisibleIndex = 0;
            // 
            // accordionContentContainer2
            // 
            this.accordionContentContainer2.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer2.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer2.Controls.Add(this.checkEdit1);
            this.accordionContentContainer2.Controls.Add(this.lblDistributionType);
            this.accordionContentContainer2.Controls.Add(this.chkZipReport);
            this.accordionContentContainer2.Controls.Add(this.cboDistributionType);
            this.accordionContentContainer2.Controls.Add(this.txtZippassword);
            this.accordionContentContainer2.Controls.Add(this.lblOutputFolder);
            this.accordionContentContainer2.Controls.Add(this.lblPassword);
            this.accordionContentContainer2.Controls.Add(this.txtOutputFolder);
            this.accordionContentContainer2.Controls.Add(this.simpleButton1);
            this.accordionContentContainer2.Name = "accordionContentContainer2";
            this.accordionContentContainer2.Size = new System.Drawing.Size(517, 123);
            this.accordionContentContainer2.TabIndex = 2;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(226, 62);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Show";
            this.checkEdit1.Size = new System.Drawing.Size(55, 19);
            this.checkEdit1.TabIndex = 46;
            // 
            // lblDistributionType
            // 
            this.lblDistributionType.Location = new System.Drawing.Point(31, 14);
            this.lblDistributionType.Name = "lblDistributionType";
            this.lblDistributionType.Size = new System.Drawing.Size(81, 13);
            this.lblDistributionType.TabIndex = 5;
            this.lblDistributionType.Text = "Distribution Type";
            // 
            // chkZipReport
            // 
            this.chkZipReport.Location = new System.Drawing.Point(129, 39);
            this.chkZipReport.Name = "chkZipReport";
            this.chkZipReport.Properties.Caption = "Zip Report";
            this.chkZipReport.Size = new System.Drawing.Size(82, 19);
            this.chkZipReport.TabIndex = 44;
            // 
            // cboDistributionType
            // 
            this.cboDistributionType.EditValue = "";
            this.cboDistributionType.Location = new System.Drawing.Point(129, 11);
            this.cboDistributionType.Name = "cboDistributionType";
            this.cboDistributionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDistributionType.Size = new System.Drawing.Size(194, 20);
            this.cboDistributionType.TabIndex = 2;
            // 
            // txtZippassword
            // 
            this.txtZippassword.EditValue = "*********";
            this.txtZippassword.Location = new System.Drawing.Point(129, 62);
            this.txtZippassword.Name = "txtZippassword";
            this.txtZippassword.Size = new System.Drawing.Size(85, 20);
            this.txtZippassword.TabIndex = 43;
            // 
            // lblOutputFolder
            // 
            this.lblOutputFolder.Location = new System.Drawing.Point(30, 93);
            this.lblOutputFolder.Name = "lblOutputFolder";
            this.lblOutputFolder.Size = new System.Drawing.Size(67, 13);
            this.lblOutputFolder.TabIndex = 39;
            this.lblOutputFolder.Text = "Output Folder";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(31, 65);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(65, 13);
            this.lblPassword.TabIndex = 42;
            this.lblPassword.Text = "ZIP Password";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.EditValue = "c:\\Earnie\\BACS\\Output";
            this.txtOutputFolder.Location = new System.Drawing.Point(129, 90);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(237, 20);
            this.txtOutputFolder.TabIndex = 40;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(372, 90);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(17, 19);
            this.simpleButton1.TabIndex = 41;
            this.simpleButton1.Text = "...";
            // 
            // accordionContentContainer3
            // 
            this.accordionContentContainer3.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer3.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer3.Controls.Add(this.simpleButton3);
            this.accordionContentContainer3.Controls.Add(this.comboBoxEdit1);
            this.accordionContentContainer3.Controls.Add(this.lblReplyToAddress);
            this.accordionContentContainer3.Controls.Add(this.txtReplyToAddress);
            this.accordionContentContainer3.Controls.Add(this.memEmailBody);
            this.accordionContentContainer3.Controls.Add(this.lblEmailBody);
            this.accordionContentContainer3.Controls.Add(this.lblEmailSig);
            this.accordionContentContainer3.Controls.Add(this.labelControl1);
            this.accordionContentContainer3.Controls.Add(this.textEdit2);
            this.accordionContentContainer3.Name = "accordionContentContainer3";
            this.accordionContentContainer3.Size = new System.Drawing.Size(517, 209);
            this.accordionContentContainer3.TabIndex = 3;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton3.Image")));
            this.simpleButton3.Location = new System.Drawing.Point(338, 37);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(25, 23);
            this.simpleButton3.TabIndex = 52;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.EditValue = "STD Bureau";
            this.comboBoxEdit1.Location = new System.Drawing.Point(129, 39);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Size = new System.Drawing.Size(203, 20);
            this.comboBoxEdit1.TabIndex = 51;
            // 
            // lblReplyToAddress
            // 
            this.lblReplyToAddress.Location = new System.Drawing.Point(24, 179);
            this.lblReplyToAddress.Name = "lblReplyToAddress";
            this.lblReplyToAddress.Size = new System.Drawing.Size(84, 13);
            this.lblReplyToAddress.TabIndex = 49;
            this.lblReplyToAddress.Text = "Reply To Address";
            // 
            // txtReplyToAddress
            // 
            this.txtReplyToAddress.EditValue = "payroll@payroll-bureau.example";
            this.txtReplyToAddress.Location = new System.Drawing.Point(128, 176);
            this.txtReplyToAddress.Name = "txtReplyToAddress";
            this.txtReplyToAddress.Size = new System.Drawing.Size(235, 20);
            this.txtReplyToAddress.TabIndex = 50;
            // 
            // memEmailBody
            // 
            this.memEmailBody.EditValue = "Please find attached a set of payroll reports whcih have been generated for <COMP" +
    "ANY NAME>";
            this.memEmailBody.Location = new System.Drawing.Point(128, 65);
            this.memEmailBody.Name = "memEmailBody";
            this.memEmailBody.Size = new System.Drawing.Size(235, 105);
            this.memEmailBody.TabIndex = 48;
            // 
            // lblEmailBody
            // 
            this.lblEmailBody.Location = new System.Drawing.Point(24, 66);
            this.lblEmailBody.Name = "lblEmailBody";
            this.lblEmailBody.Size = new System.Drawing.Size(51, 13);
            this.lblEmailBody.TabIndex = 47;
            this.lblEmailBody.Text = "Email Body";
            // 
            // lblEmailSig
            // 
            this.lblEmailSig.Location = new System.Drawing.Point(24, 42);
            this.lblEmailSig.Name = "lblEmailSig";
            this.lblEmailSig.Size = new System.Drawing.Size(73, 13);
            this.lblEmailSig.TabIndex = 46;
            this.lblEmailSig.Text = "Email Signature";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 13);
            this.labelControl1.TabIndex = 44;
            this.labelControl1.Text = "Email Subject";
            // 
            // textEdit2
            // 
            this.textEdit2.EditValue = "Company Payroll Reports";
            this.textEdit2.Location = new System.Drawing.Point(128, 13);
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Size = new System.Drawing.Size(235, 20);
            this.textEdit2.TabIndex = 45;
            // 
            // aceReportPack1
            // 
            this.aceReportPack1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement2,
            this.accordionControlElement9,
            this.accordionControlElement10});
            this.aceReportPack1.Expanded = true;
            this.aceReportPack1.Name = "aceReportPack1";
            this.aceReportPack1.Text = "Bureau Reconciliation Report Pack";
            this.aceReportPack1.Click += new System.EventHandler(this.aceReportPack1_Click);
            // 
            // accordionControlElement2
            // 
            this.accordionControlElement2.ContentContainer = this.accordionContentContainer1;
            this.accordionControlElement2.Expanded = true;
            this.accordionControlElement2.Name = "accordionControlElement2";
            this.accordionControlElement2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement2.Text = "Selected Reports";
            // 
            // accordionControlElement9
            // 
            this.accordionControlElement9.ContentContainer = this.accordionContentContainer2;
            this.accordionControlElement9.Expanded = true;
            this.accordionControlElement9.Name = "accordionControlElement9";
            this.accordionControlElement9.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement9.Text = "Report Pack Settings";
            // 
            // accordionControlElement10
            // 
            this.accordionControlElement10.ContentContainer = this.accordionContentContainer3;
            this.accordionControlElement10.Name = "accordionControlElement10";
            this.accordionControlElement10.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement10.Text = "Email Settings";
            // 
            // aceReportPack2
            // 
            this.aceReportPack2.Expanded = true;
            this.aceReportPack2.Name = "aceReportPack2";
            this.aceReportPack2.Text = "Client Approval Report Pack";
            // 
            // aceReportPack3
            // 
            this.aceReportPack3.Name = "aceReportPack3";
            this.aceReportPack3.Text = "Payroll Final Report Pack";
            // 
            // aceReportPack4
            // 
            this.aceReportPack4.Name = "aceReportPack4";
            this.aceReportPack4.Text = "Year end Report Pack";
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveDown.Image")));
            this.cmdMoveDown.ImageIndex = 0;
            this.cmdMoveDown.ImageList = this.imgListRightArrow;
            this.cmdMoveDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdMoveDown.Location = new System.Drawing.Point(231, 189);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(31, 32);
            this.cmdMoveDown.TabIndex = 68;
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveUp.Image")));
            this.cmdMoveUp.ImageIndex = 0;
            this.cmdMoveUp.ImageList = this.imgListLeftArrow;
            this.cmdMoveUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cmdMoveUp.Location = new System.Drawing.Point(193, 189);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(32, 32);
            this.cmdMoveUp.TabIndex = 67;
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.EditValue = "Weekly Report Pack";
            this.comboBoxEdit2.Location = new System.Drawing.Point(162, 63);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "Weekly Report Pack",
            "Weekly Report Pack (Copy)",
            "Monthly Report Pack",
            "Directors Report Pack"});
            this.comboBoxEdit2.Size = new System.Drawing.Size(159, 20);
            this.comboBoxEdit2.TabIndex = 51;
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.Location = new System.Drawing.Point(358, 63);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(25, 23);
            this.cmdEdit.TabIndex = 42;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
            this.cmdAdd.Location = new System.Drawing.Point(327, 63);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(25, 23);
            this.cmdAdd.TabIndex = 41;
            // 
            // lblReportPackName
            // 
            this.lblReportPackName.Location = new System.Drawing.Point(20, 66);
            this.lblReportPackName.Name = "lblReportPackName";
            this.lblReportPackName.Size = new System.Drawing.Size(135, 13);
            this.lblReportPackName.TabIndex = 9;
            this.lblReportPackName.Text = "Report Pack Template Name";
            // 
            // cmdDelete
            // 
            this.cmdDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Image")));
            this.cmdDelete.Location = new System.Drawing.Point(389, 63);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(25, 23);
            this.cmdDelete.TabIndex = 40;
            // 
            // aceMainParameters
            // 
            this.aceMainParameters.Name = "aceMainParameters";
            this.aceMainParameters.Text = "Main parameters";
            // 
            // accordionControlElement6
            // 
            this.accordionControlElement6.Name = "accordionControlElement6";
            this.accordionControlElement6.Text = "Payroll final";
            // 
            // accordionContentContainer8
            // 
            this.accordionContentContainer8.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer8.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer8.Name = "accordionContentContainer8";
            this.accordionContentContainer8.Size = new System.Drawing.Size(268, 50);
            this.accordionContentContainer8.TabIndex = 18;
            // 
            // accordionControlElement5
            // 
            this.accordionControlElement5.ContentContainer = this.accordionContentContainer8;
            this.accordionControlElement5.Expanded = true;
            this.accordionControlElement5.Name = "accordionControlElement5";
            this.accordionControlElement5.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement5.Text = "OpenPayslips";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl3.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.cmdCancel);
            this.panelControl3.Controls.Add(this.cmdSave);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 620);
            this.panelControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(840, 80);
            this.panelControl3.TabIndex = 62;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Appearance.Options.UseBackColor = true;
            this.cmdCancel.Appearance.Options.UseFont = true;
            this.cmdCancel.Appearance.Options.UseForeColor = true;
            this.cmdCancel.Appearance.Options.UseTextOptions = true;
            this.cmdCancel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.ImageIndex = 0;
            this.cmdCancel.ImageList = this.imgListCancel;
            this.cmdCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdCancel.Location = new System.Drawing.Point(746, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(89, 71);
            this.cmdCancel.TabIndex = 44;
            this.cmdCancel.Text = "Cancel";
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmdSave.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmdSave.Appearance.ForeColor = System.Drawing.Color.White;
            this.cmdSave.Appearance.Options.UseBackColor = true;
            this.cmdSave.Appearance.Options.UseFont = true;
            this.cmdSave.Appearance.Options.UseForeColor = true;
            this.cmdSave.Appearance.Options.UseTextOptions = true;
            this.cmdSave.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cmdSave.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.cmdSave.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cmdSave.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.ImageIndex = 0;
            this.cmdSave.ImageList = this.imgListSave;
            this.cmdSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.cmdSave.Location = new System.Drawing.Point(651, 4);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(89, 71);
            this.cmdSave.TabIndex = 43;
            this.cmdSave.Text = "Save";
            // 
            // accordionControl3
            // 
            this.accordionControl3.Appearance.AccordionControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.accordionControl3.Appearance.AccordionControl.Options.UseBackColor = true;
            this.accordionControl3.Appearance.ItemWithContainer.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.accordionControl3.Appearance.ItemWithContainer.Normal.ForeColor = System.Drawing.Color.White;
            this.accordionControl3.Appearance.ItemWithContainer.Normal.Options.UseBackColor = true;
            this.accordionControl3.Appearance.ItemWithContainer.Normal.Options.UseForeColor = true;
            this.accordionControl3.Controls.Add(this.accordionContentContainer9);
            this.accordionControl3.Controls.Add(this.accordionContentContainer7);
            this.accordionControl3.Controls.Add(this.accordionContentContainer11);
            this.accordionControl3.Controls.Add(this.accordionContentContainer10);
            this.accordionControl3.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElement3,
            this.accordionControlElement7,
            this.accordionControlElement4,
            this.accordionControlElement8});
            this.accordionControl3.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            this.accordionControl3.Location = new System.Drawing.Point(3, 103);
            this.accordionControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.accordionControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.accordionControl3.Name = "accordionControl3";
            this.accordionControl3.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Auto;
            this.accordionControl3.Size = new System.Drawing.Size(294, 495);
            this.accordionControl3.TabIndex = 66;
            this.accordionControl3.Text = "accordionControl3";
            // 
            // accordionContentContainer9
            // 
            this.accordionContentContainer9.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer9.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer9.Name = "accordionContentContainer9";
            this.accordionContentContainer9.Size = new System.Drawing.Size(277, 76);
            this.accordionContentContainer9.TabIndex = 18;
            // 
            // accordionContentContainer7
            // 
            this.accordionContentContainer7.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer7.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer7.Controls.Add(this.cmdMoveDown);
            this.accordionContentContainer7.Controls.Add(this.treeList1);
            this.accordionContentContainer7.Controls.Add(this.cmdMoveUp);
            this.accordionContentContainer7.Name = "accordionContentContainer7";
            this.accordionContentContainer7.Size = new System.Drawing.Size(277, 228);
            this.accordionContentContainer7.TabIndex = 19;
            // 
            // treeList1
            // 
            this.treeList1.AppearancePrint.Lines.BackColor = System.Drawing.Color.Red;
            this.treeList1.AppearancePrint.Lines.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.treeList1.AppearancePrint.Lines.BorderColor = System.Drawing.Color.Lime;
            this.treeList1.AppearancePrint.Lines.ForeColor = System.Drawing.Color.Blue;
            this.treeList1.AppearancePrint.Lines.Image = ((System.Drawing.Image)(resources.GetObject("treeList1.AppearancePrint.Lines.Image")));
            this.treeList1.AppearancePrint.Lines.Options.UseBackColor = true;
            this.treeList1.AppearancePrint.Lines.Options.UseBorderColor = true;
            this.treeList1.AppearancePrint.Lines.Options.UseForeColor = true;
            this.treeList1.AppearancePrint.Lines.Options.UseImage = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3});
            this.treeList1.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList1.Location = new System.Drawing.Point(11, 8);
            this.treeList1.Name = "treeList1";
            this.treeList1.BeginUnboundLoad();
            this.treeList1.AppendNode(new object[] {
            "Payslips"}, -1);
            this.treeList1.AppendNode(new object[] {
            "INT005LS"}, 0);
            this.treeList1.AppendNode(new object[] {
            "INT101L"}, 0);
            this.treeList1.AppendNode(new object[] {
            "INT105LS"}, 0);
            this.treeList1.AppendNode(new object[] {
            "INT106LZ"}, 0);
            this.treeList1.AppendNode(new object[] {
            "Standard Payslips (Laser/Inkjet)"}, 0);
            this.treeList1.AppendNode(new object[] {
            "Summaries"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Bank Reports/BACS"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Multi-Period"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Absence"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Costing"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Misc"}, -1);
            this.treeList1.AppendNode(new object[] {
            "Quick Reports"}, -1);
            this.treeList1.EndUnboundLoad();
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.OptionsView.ShowRoot = false;
            this.treeList1.Size = new System.Drawing.Size(251, 179);
            this.treeList1.TabIndex = 13;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "Available Reports";
            this.treeListColumn3.FieldName = "Payslips";
            this.treeListColumn3.MinWidth = 52;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            this.treeListColumn3.Width = 213;
            // 
            // accordionContentContainer11
            // 
            this.accordionContentContainer11.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer11.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer11.Name = "accordionContentContainer11";
            this.accordionContentContainer11.Size = new System.Drawing.Size(277, 76);
            this.accordionContentContainer11.TabIndex = 22;
            // 
            // accordionContentContainer10
            // 
            this.accordionContentContainer10.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.accordionContentContainer10.Appearance.Options.UseBackColor = true;
            this.accordionContentContainer10.Name = "accordionContentContainer10";
            this.accordionContentContainer10.Size = new System.Drawing.Size(277, 76);
            this.accordionContentContainer10.TabIndex = 21;
            // 
            // accordionControlElement3
            // 
            this.accordionControlElement3.ContentContainer = this.accordionContentContainer7;
            this.accordionControlElement3.Expanded = true;
            this.accordionControlElement3.Name = "accordionControlElement3";
            this.accordionControlElement3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement3.Text = "Payslips";
            // 
            // accordionControlElement7
            // 
            this.accordionControlElement7.ContentContainer = this.accordionContentContainer9;
            this.accordionControlElement7.Expanded = true;
            this.accordionControlElement7.Name = "accordionControlElement7";
            this.accordionControlElement7.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement7.Text = "Summaries";
            // 
            // accordionControlElement4
            // 
            this.accordionControlElement4.ContentContainer = this.accordionContentContainer10;
            this.accordionControlElement4.Name = "accordionControlElement4";
            this.accordionControlElement4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement4.Text = "Bank Reports/BACS";
            // 
            // accordionControlElement8
            // 
            this.accordionControlElement8.ContentContainer = this.accordionContentContainer11;
            this.accordionControlElement8.Expanded = true;
            this.accordionControlElement8.Name = "accordionControlElement8";
            this.accordionControlElement8.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElement8.Text = "Multi-Period";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Calibri", 20.25F);
            this.lblTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(87)))), ((int)(((byte)(135)))));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseForeColor = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(130, 33);
            this.lblTitle.TabIndex = 74;
            this.lblTitle.Text = "Report Pack";
            // 
            // ClientReportingPackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.accordionControl3);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.comboBoxEdit2);
            this.Controls.Add(this.accordionControl2);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.lblReportPackName);
            this.Controls.Add(this.cmdDelete);
            this.Name = "ClientReportingPackControl";
            this.Size = new System.Drawing.Size(840, 700);
            this.Load += new System.EventHandler(this.ReportingPacks_Load);
            this.Controls.SetChildIndex(this.pnlProgress, 0);
            this.Controls.SetChildIndex(this.cmdDelete, 0);
            this.Controls.SetChildIndex(this.lblReportPackName, 0);
            this.Controls.SetChildIndex(this.cmdAdd, 0);
            this.Controls.SetChildIndex(this.accordionControl2, 0);
            this.Controls.SetChildIndex(this.comboBoxEdit2, 0);
            this.Controls.SetChildIndex(this.panelControl3, 0);
            this.Controls.SetChildIndex(this.accordionControl3, 0);
            this.Controls.SetChildIndex(this.cmdEdit, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl2)).EndInit();
            this.accordionControl2.ResumeLayout(false);
            this.accordionContentContainer1.ResumeLayout(false);
            this.accordionContentContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBACSOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrinter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPasswordShow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOutputFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDetailLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelectedReportRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelectedReports)).EndInit();
            this.accordionContentContainer2.ResumeLayout(false);
            this.accordionContentContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZipReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDistributionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZippassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).EndInit();
            this.accordionContentContainer3.ResumeLayout(false);
            this.accordionContentContainer3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplyToAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmailBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl3)).EndInit();
            this.accordionControl3.ResumeLayout(false);
            this.accordionContentContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
