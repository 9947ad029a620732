/*
 * Modal review step before payments are sent. The PaymentAccount and Payment items of a
 * ModulrPublishUI become the choices in a source-account list and the rows of a read-only grid
 * with a count and total. OK writes the selected account's ID and name onto every payment and
 * marks it displayed. AddPaymentColumns is also used by the audit view, so both grids show the
 * same columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarozo.Payroll.Components.ModulrPublisher.Models;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// Lets the user choose the source payment account and review the payments before they are
    /// sent. OK stamps the chosen account on every payment; Cancel declines the send.
    /// </summary>
    public class ModulrPaymentDetailsForm : Form
    {
        private readonly List<PaymentAccount> accounts;
        private readonly List<Payment> payments;

        private ComboBox accountComboBox;
        private DataGridView paymentsDataGridView;
        private Label totalLabel;
        private Button okButton;
        private Button cancelButton;

        public ModulrPaymentDetailsForm(ModulrPublishUI publishUI)
        {
            InitializeComponent();

            // Items are split by type; items that are neither type are ignored by this form.
            accounts = publishUI.Items.OfType<PaymentAccount>().ToList();
            payments = publishUI.Items.OfType<Payment>().ToList();

            accountComboBox.DataSource = accounts;
            accountComboBox.DisplayMember = nameof(PaymentAccount.FullName);
            // Starts on the account the payments were first given, when it is one of the choices.
            var initial = payments.Select(p => p.InitialSourceAccountIDAndName).FirstOrDefault(n => !string.IsNullOrEmpty(n));
            // For example, with accounts [A, B, C] and an initial value equal to C's
            // SourceAccount, FindIndex gives 2. When nothing matches, FindIndex gives -1 and
            // Math.Max falls back to the first account. With no accounts at all, -1 leaves the
            // list empty instead of setting an index that is out of range.
            accountComboBox.SelectedIndex = accounts.Count == 0 ? -1 : Math.Max(0, accounts.FindIndex(a => a.FullName == initial || a.SourceAccount == initial));

            AddPaymentColumns(paymentsDataGridView);
            paymentsDataGridView.DataSource = payments;
            // For example, three payments of 100, 250.5 and 49.5 give "3 payment(s), total
            // 400.00", with N2 using the current culture's separators.
            totalLabel.Text = $"{payments.Count} payment(s), total {payments.Sum(p => p.Amount):N2}";
            // With no accounts or no payments OK stays disabled. When it is enabled an account is
            // always selected, so OkButton_Click has one to read.
            okButton.Enabled = accounts.Count > 0 && payments.Count > 0;
        }

        /// <summary>
        /// The payment columns shared with the audit view.
        /// </summary>
        internal static void AddPaymentColumns(DataGridView grid)
        {
            // Turning off auto-generation limits the grid to these eight columns in this order.
            // Each column's Name is set to its property name, so it can be looked up by that name.
            grid.AutoGenerateColumns = false;
            foreach (var column in new[]
            {
                new[] { nameof(Payment.EmployeeCode), "Code" }, new[] { nameof(Payment.Forename), "Forename" },
                new[] { nameof(Payment.Surname), "Surname" }, new[] { nameof(Payment.DestinationSortCode), "Sort code" },
                new[] { nameof(Payment.DestinationAccountNumber), "Account" }, new[] { nameof(Payment.Reference), "Reference" },
                new[] { nameof(Payment.PaymentDate), "Date" }, new[] { nameof(Payment.Amount), "Amount" }
            })
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column[0], HeaderText = column[1], Name = column[0] });
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            var account = (PaymentAccount)accountComboBox.SelectedItem;
            foreach (var payment in payments)
            {
                // Every payment gets the same account. The submitted ID and name are kept in
                // separate fields from InitialSourceAccountIDAndName.
                payment.SourceAccountId = account.SourceAccount;
                payment.SubmittedSourceAccountIDAndName = account.FullName;
                payment.Displayed = true;
            }

            // Closes the modal form. Cancel sets DialogResult without writing anything to the
            // payments.
            DialogResult = DialogResult.OK;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            accountComboBox = new ComboBox { Name = "accountComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 12), Size = new Size(300, 21) };
            paymentsDataGridView = new DataGridView
            {
                Name = "paymentsDataGridView", Location = new Point(12, 44), Size = new Size(660, 240),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            totalLabel = new Label { Name = "totalLabel", Location = new Point(12, 296), Size = new Size(400, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            okButton = new Button { Name = "okButton", Text = "&Send payments", Location = new Point(480, 292), Size = new Size(110, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelButton = new Button { Name = "cancelButton", Text = "&Cancel", Location = new Point(598, 292), Size = new Size(74, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okButton.Click += OkButton_Click;
            cancelButton.Click += CancelButton_Click;

            BackColor = Color.White;
            ClientSize = new Size(684, 332);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Source account", Location = new Point(12, 15), AutoSize = true },
                accountComboBox, paymentsDataGridView, totalLabel, okButton, cancelButton
            });
            Name = "ModulrPaymentDetailsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Faster Payments - payment details";
        }
    }
}
