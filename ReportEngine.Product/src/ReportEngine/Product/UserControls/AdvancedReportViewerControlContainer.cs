/*
 * Hosts an AdvancedReportViewerControl inside a COM-visible WinForms user control and relays its
 * work and events to callers. Initialise must run first: it takes the AbstractReport's
 * AdvancedReport, stores it and hands it to the inner viewer, and ShowReport, RefreshReport,
 * GetPrerequisites, DeleteReportDatabase and help clicks all read that stored report.
 * RefreshReport renders through the viewer, flushes the log when logging is enabled and then
 * closes the report's progress form. The viewer's close, order-stationery and help clicks are
 * re-raised as this control's own events, and the help event carries the report's context id.
 */
using System;
using System.Windows.Forms;
using AdvancedReportEngine.UserControls;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.UserControls;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Logging;
using ReportEngine.Common.Database;
using ReportEngine.Common.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using ReportEngine.Common;

namespace ReportEngine.Product.UserControls
{
    [ProgId("ReportEngineProduct.AdvViewerControl")]
    [ComVisible(true), Guid("8B8F6738-CE8C-4651-87B2-F34E893020C6")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComSourceInterfaces(typeof(IAdvancedReportViewerControlComVisibleEvents))]
    public partial class AdvancedReportViewerControlContainer : UserControl
    {
        public delegate void ClickHandler();
        public event ClickHandler CloseClicked;
        public event ClickHandler OrderStationeryClicked;

        public delegate void HelpClickHandler(int contextId);
        public event HelpClickHandler HelpClicked;

        #region Private Members
        /// <summary>
        /// InitializeComponent replaces this field initializer's instance, and only the replacement
        /// is docked, added to Controls and has its click events wired.
        /// </summary>
        private AdvancedReportViewerControl ViewerControl = new AdvancedReportViewerControl();
        #endregion

        #region Construction

        public AdvancedReportViewerControlContainer()
        {
            InitializeComponent();
            this.IsInitialised = false;
        }
        #endregion

        #region Properties
        private bool IsInitialised
        {
            get;
            set;
        }

        private IReport Report
        {
            get;
            set;
        }

        #endregion

        #region Methods
        public void Initialise(IReport report)
        {
            // The argument must be an AbstractReport or this cast throws InvalidCastException; a
            // null argument gets through the cast and throws NullReferenceException on the next
            // line.
            ReportEngine.Common.ReportClasses.Base.AbstractReport abstractReport = (ReportEngine.Common.ReportClasses.Base.AbstractReport)report;
            // Report keeps the wrapped AdvancedReport rather than the argument, so Options,
            // PreRequisites and HelpContextId are later read from it, and the help handler needs
            // it to be an AbstractReport too.
            this.Report = abstractReport.AdvancedReport;
            ViewerControl.Initialise(Report);
        }

        public void ShowReport()
        {
            RefreshReport();
        }

        public void RefreshReport()
        {
            // The finally block closes the progress form even when rendering or log flushing
            // throws, and the exception still reaches the caller.
            try
            {
                ViewerControl.RefreshReport();
                SaveLogFile();
            }
            finally
            {
                CloseProgressForm(Report.Options.ReportProgressForm);
            }
        }

        private void CloseProgressForm(ProgressForm progressForm)
        {
            if (progressForm != null)
            {
                // Filling the bar to Maximum and repainting before a 250 ms pause lets the
                // completed bar show before the form closes; the pause blocks the calling thread.
                progressForm.ReportProgress.Value = progressForm.ReportProgress.Maximum;
                progressForm.Update();
                progressForm.Refresh();
                Thread.Sleep(250);
                //Clean up - don't need to Dispose() as we did not create it in this assembly
                progressForm.Close();
                progressForm = null;
            }
        }

        public ReportPrerequisites GetPrerequisites(ReportPrerequisites preReq, ReportType type)
        {
            // Both arguments are ignored, and the result comes only from the initialised report.
            return Report.PreRequisites;
        }

        public bool DeleteReportDatabase()
        {
            // Without an initialised report or its Options there is nothing to delete, so false is
            // returned.
            if (this.Report != null && this.Report.Options != null)
            {
                    DatabaseAdmin dbadmin = new DatabaseAdmin(Report.Options);
                    try
                    {
                        return dbadmin.REPOEditor.DeleteReportDabase(Report.Options);
                    }
                    catch (Exception exception)
                    {
                        // The error is logged under this class and method name, then rethrown with
                        // throw; so the caller sees the original stack trace.
                        Logger.Instance.LogError(new MSReportsError(Logger.LogType.Error, exception,
                                                                                System.Reflection.MethodBase.
                                                                                    GetCurrentMethod()
                                                                                    .DeclaringType.Name,
                                                                                System.Reflection.MethodBase.
                                                                                    GetCurrentMethod().Name), Report.Options);
                        throw;
                    }
                    finally
                    {
                        dbadmin = null;
                    }
            }
            return false;
        }

        private void SaveLogFile()
        {
            if (this.Report.Options.LoggingEnabled)
            {
                Logger.Instance.Flush(this.Report.Options.ErrorLogPath,
                                      Logger.LogType.Notice, true);
            }
        }

        private void ViewerControl_OrderStationeryClicked()
        {
            // The null check lets a viewer click pass through without effect when nothing has
            // subscribed to the container's event.
            if (OrderStationeryClicked != null)
            {
                OrderStationeryClicked();
            }
        }
        private void ViewerControl_CloseClicked()
        {
            if (this.CloseClicked != null)
            {
                this.CloseClicked();
            }
        }

        private void ViewerControl_HelpClicked()
        {
            if (this.HelpClicked != null)
            {
                // HelpClicked receives the report's HelpContextId, so a help click before
                // Initialise throws NullReferenceException if a handler is attached.
                this.HelpClicked(((AbstractReport)Report).HelpContextId);
            }
        }


        #endregion

    }
}
