/*
 * Shows a status dashboard: four clickable tiles with error, warning, overdue-task and
 * client-completion counts, plus a chart of daily client, task and overdue counts over a movable
 * date window. LoadControl and RefreshControl both refresh the tile captions and then rebind the
 * chart, and each reads fresh figures from the shared DashboardController on every call. The chart
 * window is set by two fields, graphStartDate and graphSpan, from which graphEndDate is derived;
 * the scroll and zoom buttons change those fields and redraw. Clicking a tile builds a
 * ControlParameters set and asks the base control to switch to another screen.
 */
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DaltaRen.UI.Controls {
    public partial class DashboardControl : BureauUserControl {
        /// <summary>
        /// Zoom levels are stepped by ++ and -- in ZoomGraph, so the values must stay consecutive:
        /// MinSpan and OneWeek are both 1, TwoWeeks is 2, ThreeWeeks is 3, and MaxSpan and OneMonth
        /// are both 4.
        /// </summary>
        private enum GraphSpan {
            [System.ComponentModel.Description("MinSpan")]
            MinSpan = 1,
            [System.ComponentModel.Description("OneWeek")]
            OneWeek = 1,
            [System.ComponentModel.Description("TwoWeeks")]
            TwoWeeks,
            [System.ComponentModel.Description("ThreeWeeks")]
            ThreeWeeks,
            [System.ComponentModel.Description("OneMonth")]
            OneMonth,
            [System.ComponentModel.Description("MaxSpan")]
            MaxSpan = OneMonth
        }

        readonly DashboardController controller = new DashboardController();

        private DateTime graphStartDate { get; set; }
        private GraphSpan graphSpan { get; set; }
        /// <summary>
        /// Derived from the start date and span. For example, a start of 1 March with TwoWeeks
        /// gives 15 March.
        /// </summary>
        private DateTime graphEndDate {
            get {
                DateTime endDate = graphStartDate;
                switch (graphSpan) {
                    case GraphSpan.TwoWeeks:
                        endDate = endDate.AddDays(14);
                        break;
                    case GraphSpan.ThreeWeeks:
                        endDate = endDate.AddDays(21);
                        break;
                    case GraphSpan.OneMonth:
                        endDate = endDate.AddDays(31);
                        break;
                    // Reached for value 1 (OneWeek, which is also MinSpan), giving a seven-day
                    // window.
                    default:
                        endDate = endDate.AddDays(7);
                        break;
                }
                return endDate;
            }
        }

        public DashboardControl(SelectionCriteria criteria)
            : base(criteria) {
            InitializeComponent();

            // Need to create the context menu
            picErrors.Properties.ContextMenuStrip = new ContextMenuStrip();
            picWarnings.Properties.ContextMenuStrip = new ContextMenuStrip();
            picOverdue.Properties.ContextMenuStrip = new ContextMenuStrip();
            picClientProgress.Properties.ContextMenuStrip = new ContextMenuStrip();

            // The chart opens on today at the narrowest span. Scroll-left and zoom-in start
            // disabled because both are already at their lower limits.
            graphStartDate = DateTime.Today;
            graphSpan = GraphSpan.MinSpan;
            cmdScrollLeft.Enabled = false;
            cmdZoomIn.Enabled = false;
        }

        #region "event handling"
        private void Errors_Click(object sender, EventArgs e) {
            ErrorWarningButtonClicked(true, false);
        }

        private void Warnings_Click(object sender, EventArgs e) {
            ErrorWarningButtonClicked(false, true);
        }

        private void OverdueTasks_Click(object sender, EventArgs e) {
            ShowOutstandingTasks();
        }

        private void ClientProgress_Click(object sender, EventArgs e) {
            ShowClientProgress();
        }

        private void cmdScrollLeft_Click(object sender, EventArgs e) {
            ScrollGraph(false);
        }

        private void cmdScrollRight_Click(object sender, EventArgs e) {
            ScrollGraph(true);
        }

        private void cmdZoomIn_Click(object sender, EventArgs e) {
            ZoomGraph(true);
        }

        private void cmdZoomOut_Click(object sender, EventArgs e) {
            ZoomGraph(false);
        }
        #endregion

        #region "implemented methods"
        public override void LoadControl() {
            SetHelpKeyword("Status.htm");
            SetStatus();
            PopulateGraph();
            // Cleared only after the first status and graph load has finished.
            _isLoading = false;
            this.Focus();
        }

        private void ErrorWarningButtonClicked(
            bool errors, bool warnings) {
            ControlParameters control = new ControlParameters();
            // Keys are the enum descriptions, so the receiving screen must look them up by the
            // same strings. Exactly one of errors or warnings is true, depending on the tile
            // clicked.
            control.Parameters.Add(ParameterKey.Errors.GetDescription(), errors);
            control.Parameters.Add(ParameterKey.Warnings.GetDescription(), warnings);
            control.Parameters.Add(ParameterKey.FromStatus.GetDescription(), true);
            SetActiveControl(BureauControlId.ErrorsWarnings, control);
        }

        private void ShowOutstandingTasks() {
            ControlParameters control = new ControlParameters();
            // The receiving task list must recognise the literal "Overdue" filter value.
            control.Parameters.Add(ParameterKey.TaskFilter.GetDescription(), "Overdue");
            SetActiveControl(BureauControlId.TaskList, control);
        }

        private void ShowClientProgress() {
            ControlParameters control = new ControlParameters();
            // The receiving client list must recognise the literal "Not Completed" filter value.
            control.Parameters.Add(ParameterKey.ClientFilter.GetDescription(), "Not Completed");
            SetActiveControl(BureauControlId.ClientList, control);
        }

        private void SetStatus() {
            int errorCount = controller.GetErrorCount(SelectionCriteria, false);
            picErrors.Properties.Caption.Text = "(" + errorCount.ToString() + ")";

            int warningCount = controller.GetWarningCount(SelectionCriteria, false);
            picWarnings.Properties.Caption.Text = "(" + warningCount.ToString() + ")";

            int overdueCount = controller.GetOutstandingTaskCount(SelectionCriteria);
            picOverdue.Properties.Caption.Text = "(" + overdueCount.ToString() + ")";

            Int32 totalClients = 0;
            Int32 completedClients = 0;
            // Both totals are filled in through ref parameters. The caption reads, for example, "3
            // of 10 complete".
            controller.GetClientProgress(ref totalClients, ref completedClients, SelectionCriteria);
            picClientProgress.Properties.Caption.Text = completedClients.ToString() + " of " + totalClients.ToString() + " complete";
        }

        /// <summary>
        /// Populate daily graph
        /// </summary>
        private void PopulateGraph() {
            // Fetch data
            List<TaskListSummary> taskList
                = controller.GetTaskListSummary(graphStartDate, graphEndDate, SelectionCriteria);

            // Update overdue count (if today)
            TaskListSummary firstTask = taskList.FirstOrDefault();
            // Only a window that begins today gets its first day's overdue figure replaced, and
            // that value is the live outstanding-task count.
            if (firstTask != null && firstTask.ReportingDate == DateTime.Today) {
                firstTask.OverdueCount = controller.GetOutstandingTaskCount(SelectionCriteria);
            }

            // Populate graph
            chartDateSummary.DataSource = taskList;
            // The series are bound by index, so this relies on the order set in the designer:
            // Companies, then Tasks, then Overdue. Each is bound to a property of TaskListSummary
            // by name, so renaming those properties would silently break the chart.
            if (chartDateSummary.Series.Count > 0) {
                // Clients series
                chartDateSummary.Series[0].ArgumentDataMember = "FormatedDate";
                chartDateSummary.Series[0].ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                chartDateSummary.Series[0].ValueDataMembers.AddRange(new string[] { "ClientCount" });

                // Task series
                chartDateSummary.Series[1].ArgumentDataMember = "FormatedDate";
                chartDateSummary.Series[1].ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                chartDateSummary.Series[1].ValueDataMembers.AddRange(new string[] { "TaskCount" });

                // Overdue series
                chartDateSummary.Series[2].ArgumentDataMember = "FormatedDate";
                chartDateSummary.Series[2].ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
                chartDateSummary.Series[2].ValueDataMembers.AddRange(new string[] { "OverdueCount" });
            }
        }

        public override void RefreshControl()
        {
            SetStatus();
            PopulateGraph();
        }

        /// <summary>
        /// Shifts the window by one day in either direction. The start date may not go before today
        /// or beyond 31 days ahead.
        /// </summary>
        private void ScrollGraph(Boolean scrollRight) {
            int dayAdjust = 1;
            if (!scrollRight) {
                dayAdjust = dayAdjust * -1;
            }
            graphStartDate = graphStartDate.AddDays(dayAdjust);
            // For example, scrolling left from tomorrow reaches today and disables this button.
            // Scrolling right from today+30 reaches today+31 and disables scroll-right.
            cmdScrollLeft.Enabled = graphStartDate > DateTime.Today;
            cmdScrollRight.Enabled = graphStartDate < DateTime.Today.AddDays(31);
            PopulateGraph();
        }

        /// <summary>
        /// Zooming in narrows the window and zooming out widens it, one span step at a time. At a
        /// limit nothing changes and the graph is not redrawn.
        /// </summary>
        private void ZoomGraph(Boolean zoomIn) {
            Boolean graphChange = false;
            if (zoomIn) {
                if (graphSpan != GraphSpan.MinSpan) {
                    graphSpan--;
                    graphChange = true;
                }
            }
            else {
                if (graphSpan != GraphSpan.MaxSpan) {
                    graphSpan++;
                    graphChange = true;
                }
            }
            if (graphChange) {
                // For example, zooming out from OneWeek (1) gives TwoWeeks (2), which re-enables
                // zoom-in and widens graphEndDate to start+14.
                cmdZoomIn.Enabled = graphSpan != GraphSpan.MinSpan;
                cmdZoomOut.Enabled = graphSpan != GraphSpan.MaxSpan;
                PopulateGraph();
            }
        }
        #endregion

    }
}
