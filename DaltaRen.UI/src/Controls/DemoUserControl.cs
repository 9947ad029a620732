/*
 * Fills the docked list box with a flat text outline of company groups when the control loads.
 * Each group adds a header line, one line per company, an end marker and a blank line, so an empty
 * group shows only its header and end marker.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DaltaRen.UI.Controller;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;

namespace DaltaRen.UI.Controls
{
    public partial class DemoUserControl : UserControl
    {
        DemoUserControlController controller = new DemoUserControlController();

        public DemoUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, as wired in InitializeComponent.
        /// </summary>
        private void DemoUserControl_Load(object sender, EventArgs e)
        {
            var companyGroupsExtended = controller.GetCompanyGroupsExtended();

            string display;
            foreach (var cgx in companyGroupsExtended)
            {
                display = String.Format("[Company Group: {0}]", cgx.Name);
                ControlListBox.Items.Add(display);

                foreach (var c in cgx.Companies)
                {
                    display = String.Format("[Company: {0}]", c.FullName);
                    ControlListBox.Items.Add(display);
                }

                ControlListBox.Items.Add("[End Company Group]");
                // The empty entry separates groups visually.
                ControlListBox.Items.Add("");
            }
        }
    }
}
