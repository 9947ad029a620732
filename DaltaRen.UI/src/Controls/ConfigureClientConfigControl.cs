/*
 * Lists the companies from ConfigureClientConfigController in a grid and lets the user open
 * checklist, variance or report pack configuration for the focused company. LoadControl has to run
 * first: it builds the controllers from SelectionCriteria, stores the pay frequency, binds the
 * grid and sets the edit buttons' state. The GridView_FocusedRowChanged override stores the
 * focused company number in _companyNo. Each edit button passes that number to SetActiveControl to
 * switch screens. New selection criteria take effect only after loading, and they cause this
 * control to be activated again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller;
using DaltaRen.UI.Controls.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace DaltaRen.UI.Controls
{
    public partial class ConfigureClientConfigControl : BureauUserControl
    {
        #region Variables
        /// <summary>
        /// Holds -1 until a grid row gets focus, so a button clicked before then passes -1 as the
        /// company number.
        /// </summary>
        private int _companyNo = -1;
        private ClientChecklistController _controller;

        private ConfigureClientConfigController _clientConfigController;

        #endregion

        #region Constructors

        public ConfigureClientConfigControl(SelectionCriteria criteria)
            : base(criteria)
        {
            InitializeComponent();
            SetGridDefaults(gridClientView, false);
        }

        #endregion

        #region Setup Controls

        public override void LoadControl()
        {
            SetHelpKeyword("Configure_Client.htm");

            // SetupClientsGrid reads CompanyList from this controller, so it has to be created
            // before the grid is bound.
            _clientConfigController = new ConfigureClientConfigController(SelectionCriteria);
            // CompanyHasChecklist reads PayFrequency, so the value has to be set before any
            // checklist lookup.
            PayFrequency = SelectionCriteria.Period.PayFrequencyChar;
            _controller = new ClientChecklistController();
           
            SetupClientsGrid();
            // Runs after the grid is bound, so the buttons reflect whether the new data has left a
            // row focused.
            SetStateOfEditButtons();

            Focus();
        }

        /// <summary>
        /// Returns true for every company number, so the variance button is enabled on each focus
        /// change.
        /// </summary>
        private bool CompanyHasVariance(int companyNo)
        {
            return true;
        }

        private bool CompanyHasReportPack(int companyID)
        {
            var controller = new ConfigureReportingPackController(-1);
            // A non-null template counts as the company having a report pack.
            var reportPackTemplate = controller.LoadReportPackTemplateForCompany(companyID);
            if (reportPackTemplate != null)
            {
                return true;
            }

            return false;
        }

        private bool CompanyHasChecklist(int companyID)
        {
            // The checklist is looked up for this company and the stored pay frequency, and a
            // non-null result counts as having one.
            var checklist = _controller.GetCompanyChecklist(companyID, PayFrequency);
            if (checklist != null)
            {
                return true;
            }

            return false;
        }


        private void SetupClientsGrid()
        {
            // The projection is materialised into a list for the grid's data binding. Assigned is
            // always false here.
            var source = _clientConfigController.CompanyList.Select(cc => new GridClientRecord(cc.ID, cc.FullName, false)).ToList();
            // This replaces the designer's binding source, and the column FieldNames "ClientNo"
            // and "ClientName" must still match GridClientRecord's property names.
            GridClients.DataSource = source;
            GridClients.Refresh();
        }

        #endregion

        private void SetStateOfEditButtons()
        {
            var view = GridClients.FocusedView as GridView;
            // A negative row handle means no data row has focus, for example when the list is
            // empty, so all three buttons are disabled.
            cmdEditChecklist.Enabled = view.FocusedRowHandle >= 0;
            cmdEditReportPack.Enabled = view.FocusedRowHandle >= 0;
            cmdEditVariance.Enabled = view.FocusedRowHandle >= 0;
        }

        protected override void GridView_RowStyle(GridView gridView, RowStyleEventArgs e, int row, bool isOdd)
        {
            try
            {
                e.Appearance.ForeColor = System.Drawing.Color.Black;
                // Alternating rows get the dark and light shades, and any exception thrown while
                // styling is ignored.
                e.Appearance.BackColor = isOdd ? Colours.RPEDarkWhite : Colours.RPELightWhite;
            }
            catch
            {
            }
        }

        protected override void GridView_FocusedRowChanged(GridView gridView, int row)
        {
            // The "ClientNo" string must match the GridClientRecord property, and the value is
            // unboxed straight to int.
            _companyNo = (int)gridView.GetRowCellValue(gridView.FocusedRowHandle, "ClientNo");
            cmdEditChecklist.Enabled = gridView.SelectedRowsCount == 1;
            cmdEditReportPack.Enabled = gridView.SelectedRowsCount == 1;
            // The checklist and report pack buttons need exactly one selected row, but the
            // variance button's state comes from CompanyHasVariance.
            cmdEditVariance.Enabled = CompanyHasVariance(_companyNo);
        }

        #region Config Buttons

        private void cmdEditChecklist_Click(object sender, EventArgs e)
        {
            SetActiveControl(BureauControlId.ConfigureChecklist, _companyNo, false);
        }


        private void cmdEditVariance_Click(object sender, EventArgs e)
        {
            SetActiveControl(BureauControlId.ConfigureVariance, _companyNo, false);
        }

        private void gridClientView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        #endregion

        public char PayFrequency { get; set; }

        private void cmdEditReportPack_Click(object sender, EventArgs e)
        {
            SetActiveControl(BureauControlId.ClientReportPacks, _companyNo, false);
        }

        /// <summary>
        /// Row type for the grid, and its property names act as the grid's column field names.
        /// </summary>
        public class GridClientRecord
        {
            public GridClientRecord(int clientNo, string clientName, bool assigned)
            {
                ClientNo = clientNo;
                ClientName = clientName;
                Assigned = assigned;
            }

            private int _clientNo { get; set; }
            public int ClientNo
            {
                get { return _clientNo; }
                set { _clientNo = value; }
            }

            private string _clientName { get; set; }
            public string ClientName
            {
                get { return _clientName; }
                set { _clientName = value; }
            }

            private bool _assigned { get; set; }
            public bool Assigned
            {
                get { return _assigned; }
                set { _assigned = value; }
            }
        }

        /// <summary>
        /// Applies the new selection criteria once the control has been loaded and then
        /// re-activates this control so that it is rebuilt with the new criteria.
        /// </summary>
        /// <param name="Criteria"></param>
        public override void SetSelectionCriteria(SelectionCriteria Criteria)
        {
            // A non-null controller shows that LoadControl has already run, and criteria passed in
            // before that point are dropped.
            if (_clientConfigController != null)
            {
                base.SetSelectionCriteria(Criteria);

                SetActiveControl(BureauControlId.ConfigureClientConfig, new ControlParameters());
            }
        }
    }
}
