/*
 * A COM-visible controller lets a host application open and close the dashboard and hears back
 * when it closes, logs out or exits. The host creates it by ProgId and calls Initialise first.
 * Initialise replaces the invocation properties and caches connection strings and audit templates
 * in the GlobalSettings singleton. It then wires the dashboard callbacks, fills in operator,
 * permission and appearance values, and registers skins and the DI container. The property
 * accessors then read and write that same properties object, so values set before Initialise are
 * lost when it replaces it. ShowDashboard and CloseDashboard pass the properties to
 * InvocationService. The dashboard's callbacks come back through the Signal methods and are raised
 * as the COM events declared by IDashboardControllerEvents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using DaltaRen.Data.Services;
using DaltaRen.UI.Global;
using DaltaRen.UI.Invocation;
using DevExpress.UserSkins;
using DevExpress.Skins;
using System.Reflection;

namespace DaltaRen.E32
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach members only through IDashboardController.
    /// ComSourceInterfaces exposes the public events as a connection point, matched to
    /// IDashboardControllerEvents by name, so an event renamed here no longer reaches COM sinks.
    /// </summary>
    [Guid("C9BF7F23-DCBC-4C1A-B517-370C9B70D9CB"),
    ProgId("DashboardController"),
    ClassInterface(ClassInterfaceType.None),
    ComSourceInterfaces(typeof(IDashboardControllerEvents)),
    ComVisible(true)]
    public class DashboardController : IDashboardController
    {

        #region Interface DashboardClosingProperties
        /// <summary>
        /// These delegates are hidden from COM. Their signatures must stay in line with the
        /// matching methods of IDashboardControllerEvents for the events to be raised to COM sinks.
        /// </summary>
        [ComVisible(false)]
        public delegate void DashboardClosingDelegate(int CompanyNo);
        [ComVisible(false)]
        public delegate void DashboardLogoutDelegate();
        [ComVisible(false)]
        public delegate void DashboardExitingDelegate();
        public event DashboardClosingDelegate DashboardClosing;
        public event DashboardLogoutDelegate DashboardLogout;
        public event DashboardExitingDelegate DashboardExiting;
        #endregion
        /// <summary>
        /// Holds all state read by the accessors and ShowDashboard. Until Initialise runs, it is a
        /// default-constructed instance.
        /// </summary>
        private DaltaRen.UI.Invocation.InvocationProperties Properties = new DaltaRen.UI.Invocation.InvocationProperties();

        public DashboardController()
        {
        }
        /// <summary>
        /// Builds one OLE DB connection string per data source and stores it in the global
        /// dictionary under the converted category. Each key/value in ConnectionProperties is added
        /// to the builder, so properties Provider and Data Source become a single
        /// "Provider=...;Data Source=..." string.
        /// </summary>
        private void cacheConnectionStrings()
        {
            System.Data.OleDb.OleDbConnectionStringBuilder ConnectionString;
            string ConnectionStr;
            GlobalSettings _GS = GlobalSettings.getInstance();
            // A fresh dictionary is assigned on each call, so strings cached by an earlier
            // Initialise are discarded rather than merged.
            _GS.ConnectionStrings = new Dictionary<DaltaRen.UI.Invocation.InvocationProperties.InvocationProviderCategories, string>();
            DaltaRen.UI.Invocation.InvocationProperties.InvocationProviderCategories _Category;

            foreach (KeyValuePair<ProviderService.ProviderCategories, UI.Invocation.InvocationDataSource> ProviderPair in this.Properties.DataSources)
            {
                _Category = ConvertProviderCategoryEnums(ProviderPair.Key);
                ConnectionString = new System.Data.OleDb.OleDbConnectionStringBuilder();
                // The loop variable Properties hides the field of the same name inside this block,
                // which is why the outer loop uses this.Properties explicitly.
                foreach (KeyValuePair<string, object> Properties in ProviderPair.Value.ConnectionProperties)
                {
                    ConnectionString.Add(Properties.Key, Properties.Value);
                }
                ConnectionStr = ConnectionString.ToString();

                // Dictionary.Add throws if two data sources convert to the same category, for
                // instance when an unlisted provider category falls back to SystemDatabase
                // alongside a real SystemDatabase entry.
                _GS.ConnectionStrings.Add(_Category, ConnectionStr);
            }
        }
        /// <summary>
        /// Maps each data-layer provider category to the invocation category of the same name. Any
        /// value not listed falls back to SystemDatabase.
        /// </summary>
        private UI.Invocation.InvocationProperties.InvocationProviderCategories ConvertProviderCategoryEnums(Data.Services.ProviderService.ProviderCategories Cat)
        {
            switch (Cat)
            {
                case Data.Services.ProviderService.ProviderCategories.DaltaRen:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.DaltaRen;

                case Data.Services.ProviderService.ProviderCategories.Central:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.Central;

                case Data.Services.ProviderService.ProviderCategories.SystemDatabase:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.SystemDatabase;

                case Data.Services.ProviderService.ProviderCategories.Database:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.Database;

                case Data.Services.ProviderService.ProviderCategories.Earnie:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.Earnie;
                default:
                    return UI.Invocation.InvocationProperties.InvocationProviderCategories.SystemDatabase;
            }
        }
        private void cacheAuditTemplates()
        {
            GlobalSettings.getInstance().CacheAuditTemplates();
        }
        /// <summary>
        /// Order matters. Properties is replaced first because cacheConnectionStrings reads
        /// DataSources from the new instance, and the callbacks and the values below must be set on
        /// that instance, not the discarded one.
        /// </summary>
        public void Initialise(int operatorNo, string fullName, string systemDatabase)
        {
            this.Properties = InvocationFactory.MakeAccessInvocationProperties(
                sysDb:systemDatabase,
                    linkedApplication: InvocationProperties.LinkedApplications.Earnie,
                        dashboardBranding: InvocationPresentation.DashboardBrandings.E32);

            this.cacheConnectionStrings();
            this.cacheAuditTemplates();

            // These bind the dashboard's closing, logout and exit callbacks to the Signal
            // wrappers, which turn them into this object's COM events.
            this.Properties.DashboardClosing = new InvocationProperties.DashboardClosingDelegate(this.SignalDashboardClose);
            this.Properties.DashboardLogout = new InvocationProperties.DashboardLogoutDelegate(this.SignalDashboardLogout);
            this.Properties.DashboardExiting = new InvocationProperties.DashboardExitingDelegate(this.SignalDashboardExiting);
            // The operator is recorded both globally and, below, on InvokedAs for the dashboard.
            GlobalSettings.getInstance().OperatorNo = operatorNo;
            GlobalSettings.getInstance().OperatorName = fullName;

            //Invocation Properties
            //User
            this.Properties.InvokedAs.Name = fullName;
            this.Properties.InvokedAs.Identifier = operatorNo;
            // These are fixed starting values: tax year 2017, pay frequency 'M' and period 1.
            this.Properties.InvokedAs.DefaultTaxYear = 2017;
            this.Properties.InvokedAs.DefaultPayFrequency = 'M';
            this.Properties.InvokedAs.DefaultPeriod = 1;

            // Permissions
            //using structure
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanStucture] = true;
            //using groups
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanGroups] = true;
            //using batches
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanBatches] = true;
            //using checklists
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanChecklists] = true;
            //using variance
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanVariance] = true;
            //using report packs
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanReportPacks] = true;
            //using setup client application
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanClientSetup] = true;
            //using configuration audit trails
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanScreenAudit] = true;
            //using client trails
            this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanConfigAudit] = true;

            //Appearence
            this.Properties.Appearence.TaxYearRange[DaltaRen.UI.Invocation.InvocationPresentation.DashboardTaxYearRanges.Start] = 2010;
            // The selectable tax-year range defaults to 2010 through 2017. The host can change it
            // through TaxYearRangeStart and TaxYearRangeEnd.
            this.Properties.Appearence.TaxYearRange[DaltaRen.UI.Invocation.InvocationPresentation.DashboardTaxYearRanges.Stop] = 2017;
            this.Properties.Appearence.InitialState = System.Windows.Forms.FormWindowState.Maximized;
            //Source App
            this.Properties.LinkedApplication = DaltaRen.UI.Invocation.InvocationProperties.LinkedApplications.Earnie;
            //Branding
            this.Properties.Appearence.Branding = DaltaRen.UI.Invocation.InvocationPresentation.DashboardBrandings.E32;
            //OriginatingApplication
            this.Properties.Appearence.OriginatingApplication = "Earnie";
            //Caption
            this.Properties.Appearence.Title = "";
            this.Properties.Appearence.InitialState = System.Windows.Forms.FormWindowState.Maximized;
            // StartupPath is the folder of the process's executable, which is the host application
            // when this object runs in-process.
            this.Properties.Appearence.Helpfile = System.Windows.Forms.Application.StartupPath + @"\E32H.chm";

            // Skins are registered before the skin style is chosen below, because SetSkinStyle can
            // only select a skin that is already registered.
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            Assembly asm = typeof(DashboardSkin).Assembly;
            SkinManager.Default.RegisterAssembly(asm);
            System.Windows.Forms.Application.EnableVisualStyles();
            // WinForms throws InvalidOperationException from this call once the process has
            // created any window. The empty catch lets Initialise finish inside a host that
            // already shows forms.
            try { System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false); }
            catch { }
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Dashboard Office 2013");

            //Register construction of dependancies by interface
            DaltaRen.UI.DI.DIContainer.Register();
        }

        
        #region Interface DashboardInvocationProperties
        /*Identity*/
        public int TaxYearRangeStart
        {
            // Reads and writes go straight to the Start entry of the shared TaxYearRange, so a
            // value set before Initialise is overwritten.
            get
            {
                return this.Properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start];
            }
            set
            {
                this.Properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Start] = value;
            }
        }
        public int TaxYearRangeEnd
        {
            get
            {
                // Reads and writes go straight to the Stop entry of the shared TaxYearRange.
                return this.Properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Stop];
            }
            set
            {
                this.Properties.Appearence.TaxYearRange[InvocationPresentation.DashboardTaxYearRanges.Stop] = value;
            }
        }
        public bool CanConfigStructure
        {
            get
            {
                // Each permission property below reads and writes one flag in
                // InvokedAs.Perrmissions on the current properties object.
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanStucture];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanStucture] = value;
            }
        }
        public bool CanConfigGroups
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanGroups];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanGroups] = value;
            }
        }
        public bool CanConfigBatches
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanBatches];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanBatches] = value;
            }
        }
        public bool CanConfigChecklists
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanChecklists];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanChecklists] = value;
            }
        }
        public bool CanConfigVariance
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanVariance];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanVariance] = value;
            }
        }
        public bool CanConfigReportPacks
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanReportPacks];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanReportPacks] = value;
            }
        }
        public bool CanConfigClientSetup
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanClientSetup];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanClientSetup] = value;
            }
        }
        public bool CanViewConfigAudit
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanScreenAudit];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanScreenAudit] = value;
            }
        }
        public bool CanViewClientAudit
        {
            get
            {
                return this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanConfigAudit];
            }
            set
            {
                this.Properties.InvokedAs.Perrmissions[InvocationIdentity.IdentityPermissions.CanConfigAudit] = value;
            }
        }
        /*Appearence*/
        public bool Branded
        {
            get
            {
                // Reads true only when the branding is E32. Setting false stores NONE, so any
                // other branding reads back as false.
                return this.Properties.Appearence.Branding == InvocationPresentation.DashboardBrandings.E32;
            }
            set
            {
                this.Properties.Appearence.Branding = value ? InvocationPresentation.DashboardBrandings.E32 : InvocationPresentation.DashboardBrandings.NONE;
            }
        }
        public string OriginatingApplication
        {
            get
            {
                return this.Properties.Appearence.OriginatingApplication;
            }
            set
            {
                this.Properties.Appearence.OriginatingApplication = value;
            }
        }
        #endregion

        public void SetOperator(int OperatorNo, string FullName)
        {
            
        }
        public void ShowDashboard()
        {
            // A period of 0 sends the call down the general dashboard path, so the pay frequency,
            // tax year and company arguments are unused.
            this.ShowDashboard(0, "", 0, -1);
        }
        public void ShowDashboard(int periodNo, string payFrequency, int taxYear, int companyNo)
        {
            // A positive period opens the dashboard at that period, frequency, tax year and
            // company. Zero or a negative period opens the plain Dashboard form and ignores the
            // rest. For example, (3, "M", 2017, 12) takes the first branch, while (0, "", 0, -1)
            // takes the second.
            if (periodNo > 0)
            {
                InvocationService.InvokeDashboardForm(Properties, periodNo, payFrequency, taxYear, companyNo);
            }
            else
            {
                InvocationService.InvokeDashboardForm(UI.Invocation.InvocationService.InvokableForms.Dashboard, Properties);
            }
        }
        public void CloseDashboard()
        {
            // This destroys the form opened as InvokableForms.Dashboard through InvocationService.
            InvocationService.InvokeDashboardDestroy(InvocationService.InvokableForms.Dashboard);
        }

        #region Signal Wrapkers
        private void SignalDashboardClose(int? CompanyID)
        {
            // The COM event takes a plain int, so a missing company id is reported as -1.
            if (CompanyID == null) { CompanyID = -1; }
            // A null check skips raising the event when no sink or handler is attached.
            if (this.DashboardClosing != null)
            {
                this.DashboardClosing((int)CompanyID);
            }
        }
        private void SignalDashboardLogout()
        {
            if (this.DashboardLogout != null)
            {
                this.DashboardLogout();
            }
        }
        private void SignalDashboardExiting()
        {
            // Unlike the other two signals, any exception from a handler is caught and discarded
            // here, so it never propagates back into the dashboard's exit path.
            if (this.DashboardExiting != null)
            {
                try { this.DashboardExiting(); } catch (Exception) { }
            }
        }
        #endregion
    }

    /// <summary>
    /// An IDispatch-only interface, so COM clients bind to these members by name at run time. Only
    /// members declared here are reachable from COM, because the class exposes no class interface.
    /// When exported to COM, the two ShowDashboard overloads get distinct names, with the second
    /// carrying a numeric suffix.
    /// </summary>
    [Guid("4FA200C8-8FF4-4075-A879-5F2712C73023"),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDashboardController
    {
        /*DashboardProperties*/
        //Identity
        int TaxYearRangeStart { get; set; }
        int TaxYearRangeEnd { get; set; }
        //Perrmissions
        bool CanConfigStructure { get; set; }
        bool CanConfigGroups { get; set; }
        bool CanConfigBatches { get; set; }
        bool CanConfigChecklists { get; set; }
        bool CanConfigVariance { get; set; }
        bool CanConfigReportPacks { get; set; }
        bool CanConfigClientSetup { get; set; }
        //Appearence
        bool Branded { get; set; }
        string OriginatingApplication { get; set; }
        /*JournalProperties*/
        bool CanViewConfigAudit { get; set; }
        bool CanViewClientAudit { get; set; }

        /// <summary>
        /// It must be called before the other members are used, since it replaces the object the
        /// properties read and write.
        /// </summary>
        void Initialise(int operatorNo, string fullName, string systemDatabase);
        void ShowDashboard();
        void ShowDashboard(int periodNo, string payFrequency, int taxYear, int companyNo);
        void CloseDashboard();
    }
}
