/*
 * Collects the payments the host adds for one pay period and shows them in a read-only modal grid.
 * AddPayment appends an empty Payment to Payments and returns it for the caller to fill in.
 * ShowAuditForm binds that same list to a grid with the columns shared with
 * ModulrPaymentDetailsForm. Week, Month and Year only feed the window title here.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Audit view of the payments the host adds for a pay period.
    /// </summary>
    [ComVisible(true)]
    [Guid("2DB84974-86CD-4EBF-9405-3A45DB55A28B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModulrAuditUI : IModulrAuditUI
    {
        protected object vb6Caller;

        /// <summary>
        /// Nothing here clears this list, so each ShowAuditForm shows every payment added to this
        /// instance so far.
        /// </summary>
        internal List<Payment> Payments { get; } = new List<Payment>();

        public int Week { get; set; }

        public int Month { get; set; }

        public int Year { get; set; }

        public string Provider => "Modulr";

        public ModulrAuditUI This => this;

        public Payment AddPayment()
        {
            var payment = new Payment();
            Payments.Add(payment);
            return payment;
        }

        public DialogResult ShowAuditForm(object vb6Caller = null)
        {
            this.vb6Caller = vb6Caller;
            using (var form = new Form { Text = $"{Provider} payments audit - year {Year}, month {Month}, week {Week}", ClientSize = new Size(684, 332), StartPosition = FormStartPosition.CenterScreen, BackColor = Color.White })
            {
                var grid = new DataGridView { Name = "paymentsDataGridView", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                ModulrPaymentDetailsForm.AddPaymentColumns(grid);
                // The rows are read from the list when the dialog is shown, so fields the caller
                // set after AddPayment returned still appear.
                grid.DataSource = Payments;
                form.Controls.Add(grid);
                // Blocks until the user closes the window; the using block then disposes the form
                // and grid.
                return form.ShowDialog();
            }
        }
    }
}
