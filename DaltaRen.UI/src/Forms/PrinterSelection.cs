/*
 * Lets the user pick one of the installed printers from a read-only list. After OK closes the
 * form, the chosen name is available through SelectedPrinter.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DaltaRen.UI.Forms
{
    public partial class PrinterSelection : Form
    {
        public string SelectedPrinter { get; set; }

        public PrinterSelection()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Cancel never sets SelectedPrinter, so after a cancel it keeps whatever value it held
            // before.
            SelectedPrinter = cboPrinter.SelectedItem == null ? null : cboPrinter.SelectedItem.ToString();
            Close();
        }

        private void PrinterSelection_Load(object sender, EventArgs e)
        {
            // List printers
            cboPrinter.Properties.Items.Clear();
            foreach (string print in PrinterSettings.InstalledPrinters)
            {
                cboPrinter.Properties.Items.Add(print);
            }
            cboPrinter.SelectedIndex = 0;

            // Typing is disabled, so the value can only come from the listed printer names.
            cboPrinter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }
    }
}
