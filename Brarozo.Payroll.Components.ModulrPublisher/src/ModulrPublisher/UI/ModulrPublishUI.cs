using Brarozo.Payroll.Components.ModulrPublisher.Models;
using Brarozo.Payroll.Components.ModulrPublisher.Models.Enums;
using Brarozo.Payroll.Components.ModulrPublisher.Models.Properties;
using Brarozo.Payroll.Components.ModulrPublisher.UI.InteropInterfaces;
using Brarozo.Payroll.Components.PublisherCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    /// <summary>
    /// COM-visible publishing entry point; it inherits the login flow and adds the progress dialog
    /// and send stages.
    /// </summary>
    [Guid("C9130977-3ACC-4D20-A7B1-C6CE2DA72EA4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ModulrPublishUI : ModulrLoginUI, IDisposable, IModulrPublishUI
    {
        public ModulrPublishUI() : base() { }
        ~ModulrPublishUI() { } // Finalize Equiv

        public delegate void GroupHandler(string text, int max, string actionText);
        /// <summary>
        /// Occurs once UI User Interface is to collate the Payment Amounts. This is triggered prior to requesting the group handler by consuming UI.
        /// </summary>
        /// <param name="publishUI"></param>
        public delegate void PopulateHandler(ModulrPublishUI publishUI);
        public delegate void PublisherReadyForPopulationHandler(ref bool abort, PublishUIStatus publishUIStatus);
        public delegate void UpdateHandler(ModulrPublishUI publishUI);
        
        /// <summary>
        /// Raised when Publisher Instance is ready for payment information to UI. Populate() is required to be called prior and is the caller's responsibility.
        /// </summary>
        public event PopulateHandler? OnPopulate;
        /// <summary>
        /// Raised when Publisher Instance is ready for payment information to UI. Populate() is required to be called prior and is the caller's responsibility.
        /// </summary>
        public event PublisherReadyForPopulationHandler? OnPublisherReadyForPopulation;
        /// <summary>
        /// Raised after UI updates Critical Representation Publisher state held by the UI (not internal to Publisher) to allow consumer to update both UI and Publisher Model post external Publisher Processing.
        /// </summary>
        public event UpdateHandler? OnUpdate;
        public event GroupHandler? OnGroup;
        public ModulrPublishUI This => this;

        /// <summary>
        /// Launches the ModulrPublisherUI progress screen allowing use of the communication interruption retry feature that performs the reverse of attempted submission.
        /// </summary>
        /// <param name="vb6Caller">Supplied to allow this component to invoke "OnUpdate" method within consumer if passed so that it can subscribe to events emitted from component, such as progress updates.</param>
        /// <param name="nonModal">Performs send operation asyncrhonously. As is owner is responsible for subscribing to events to know on event of failed send perform their own resend. Sync Models should create ModulrPublishUI() model in memory then launch AsyncSend instance with a new Modul assigned via Set AsyncSend ModulredPublisheUI on the new PublisherUI instance instead of cloning the old one due to the single threaded nature of VB6. </param>
        public void ShowAuditDialog(object? vb6Caller = default, bool nonModal = false)
        {
            this.vb6Caller = vb6Caller;
            ShowAuditDialog(false, nonModal);
        }

        /// <summary>
        /// Launches the ModulrPublisherUI progress screen allowing use of the communication interruption retry feature that performs the reverse of attempted submission.
        /// </summary>
        /// <param name="isRetry">Re-Performs a reversal of last attempted Payment Hub submission that failed on communication. This is internally used within this method.</param>
        /// <param name="nonModal">Performs send operation asyncrhonously. Owner is responsible for subscribing to events to know on event of failed send perform their own resend. Sync Models should create ModulrPublishUI() model in memory then launch AsyncSend instance with a new Modul assigned via Set AsyncSend ModulredPublisheUI on the new PublisherUI instance instead of cloning the old one due to the single threaded nature of VB6. </param>
        /// <returns>Description of the operation result described by the DialogResult enum.</returns>
        [ComVisible(false)]
        public DialogResult ShowAuditDialog(bool isRetry, bool nonModal = false)
        {
            var result = DialogResult.No;
            using (ModulrProgressForm form = new ModulrProgressForm(this, isRetry))
            {
                // Show returns at once. The form's Load handler runs the whole send before
                // returning, so DialogResult is already set when it is read here.
                if (nonModal) { form.Show(); result = form.DialogResult; }
                else {
                    result = form.ShowDialog();
                }
            }

            // IsRecoverable always returns false, so no retry is ever started from here.
            if (result != DialogResult.Yes && this.IsRecoverable())
            {
                result = ShowPublishDialog(true, nonModal);
            }
            return result;
        }

        /// <summary>
        /// Launches the ModulrPublisherUI progress screen allowing use of the communication interruption retry feature that performs the reverse of attempted submission.
        /// </summary>
        /// <param name="nonModal">Performs send operation asyncrhonously. Owner is responsible for subscribing to events to know on event of failed send perform their own resend. Sync Models should create ModulrPublishUI() model in memory then launch AsyncSend instance with a new Modul assigned via Set AsyncSend ModulredPublisheUI on the new PublisherUI instance instead of cloning the old one due to the single threaded nature of VB6. </param>
        /// <param name="vb6Caller">Supplied to allow ModulrPublishUI to invoke "OnUpdate" method within consumer if passed so that it can subscribe to events emitted from component, such as progress updates. Makes the procedure automatically update the UI received PublishUI model state for "Submitted" so that for repeated calls of this method no double send occurs.</param>
        /// <returns>Description of the operation result described by the DialogResult enum.</returns>
        public DialogResult ShowPublishDialog(object? vb6Caller = default, bool nonModal = false)
        {
            this.vb6Caller = vb6Caller;
            return ShowPublishDialog(false, nonModal);
        }

        /// <summary>
        /// Launches the ModulrPublisherUI progress screen allowing use of the communication interruption retry feature that performs the reverse of attempted submission.
        /// </summary>
        /// <param name="isRetry">Re-Performs a reversal of last attempted Payment Hub submission that failed on communication. This is internally used within this method.</param>
        /// <param name="nonModal">Performs send operation asyncrhonously. Owner is responsible for subscribing to events to know on event of failed send perform their own resend. Sync Models should create ModulrPublishUI() model in memory then launch AsyncSend instance with a new Modul assigned via Set AsyncSend ModulredPublisheUI on the new PublisherUI instance instead of cloning the old one due to the single threaded nature of VB6. </param>
        /// <returns>Description of the operation result described by the DialogResult enum.</returns>
        [ComVisible(false)]
        public DialogResult ShowPublishDialog(bool isRetry, bool nonModal = false)
        {
            var result = DialogResult.No;
            using (ModulrProgressForm form = new ModulrProgressForm(this, isRetry))
            {
                if (nonModal) { form.Show(); result = form.DialogResult; }
                else
                {
                    result = form.ShowDialog();
                }
            }

            if (result != DialogResult.Yes && this.IsRecoverable())
            {
                result = ShowPublishDialog(true, nonModal);
            } 
            else if (result == DialogResult.Yes)
            {
                DisplaySubmissionSuccessfulMessage();
            }

            return result;
        }

        /// <summary>
        /// Group max values are percentages of the progress bar: Initialising up to 1, Populating
        /// up to 10, Sending up to 90 and Updating up to 100. Each group fills the band from the
        /// previous max up to its own.
        /// </summary>
        public void GroupInitialising(int max = 1, string actionText = null)
        {
            GroupUpdate("Initialising", max, actionText);
        }

        public void GroupPopulating(int max = 10, string actionText = null)
        {
            GroupUpdate("Populating", max, actionText);
        }

        public void GroupSending(int max = 90, string actionText = null)
        {
            GroupUpdate("Sending", max, actionText);
        }

        public void GroupUpdating(int max = 100, string actionText = null)
        {
            GroupUpdate("Updating", max, actionText);
        }

        public void GroupCustom(string text, int max = 100, string actionText = null)
        {
            GroupUpdate(text, max, actionText);
        }

        public void RaiseOnPopulate()
        {
            OnPopulate?.Invoke(this);
            if (vb6Caller != null)
                RunMethod(vb6Caller, "OnPopulate", new object[] { this });
        }

        public void RaiseOnGroup(string text, int max, string actionText = null)
        {
            OnGroup?.Invoke(text, max, actionText ?? string.Empty);
        }

        public void RaiseOnUpdate()
        {
            OnUpdate?.Invoke(this);
            if (vb6Caller != null)
                RunMethod(vb6Caller, "OnUpdate", new object[] { this });
        }

        /// <summary>
        /// Stage order: populate (skipped on retry), let handlers intercept, pick a payment
        /// account, log in, send, then update. Any decline returns false before anything is sent.
        /// </summary>
        internal bool Send(bool isRetry)
        {
            bool successful = false;

            if (!isRetry)
            {
                GroupPopulating();
                RaiseOnPopulate();
                var intercept = false;
                OnPublisherReadyForPopulation?.Invoke(ref intercept, PublishUIStatus.Ready);
                // A handler setting intercept stops the send before account selection, without
                // calling Cancel.
                if (intercept == true) return false; // can perform this because the do your thing reference type is established before the publishing even is invoked by new UI instance being produced.
            }

            // Show the UI for Account Selection and let the cancel select if they wish to decline.
            ModulrPaymentDetailsForm paymentAccountForm = new(this);
            paymentAccountForm.ShowDialog();

            if (paymentAccountForm.DialogResult != DialogResult.OK)
            {
                this.Cancel();
                ((ICollection<KeyValuePair<string, string>>)PublisherErrors).Add(new KeyValuePair<string, string>("400","User cancelled send") );
                return successful;
            }

            if (ValidLogin(true))
            {
                GroupSending();
                // Account entries are removed before the send, after the account form has been
                // used.
                this.RemoveAllOfType(new PaymentAccount());
                successful = Send(Username, Password);
                GroupUpdating();
                RaiseOnUpdate();
            }
            return successful;
        }

        void DisplaySubmissionSuccessfulMessage()
        {
            // With NonInteractive set to "true", the success message box is skipped so no modal
            // box blocks an unattended host.
            if (Settings.Default.Load().NonInteractive == "true") { return; }

            MessageBox.Show("Payment Submission(s) successful", "Faster Payments", MessageBoxButtons.OK , MessageBoxIcon.Asterisk);
        }
        bool IsRecoverable()
        {
            _ = this.Cancelled;
            return false;
        }

        void ActionUpdate(string pluralText, string singularText = "", int progress = 0, int max = 0)
        {
            // With max 0 it shows the plural text with an ellipsis; otherwise, for example,
            // "Payment 3 of 10...".
            string text = max == 0 ? pluralText + "..." : string.Format("{0} {1} of {2}...", singularText, progress, max);
            RaiseAction(text);
        }

        void GroupUpdate(string text, int max, string actionText = default)
        {
            // An empty action text is replaced with "Initialising...", so the progress form always
            // receives text to show.
            RaiseOnGroup(text, max, actionText ?? "Initialising...");
        }


        string IModulrPublishUI.Username { get => Username; set => Username = value; }
        string IModulrPublishUI.Password { get => Password; set => Password = value; }

        string[] IModulrPublishUI.Errors => Errors;
        bool IModulrPublishUI.HasError => HasError;
        string IModulrPublishUI.LoadedConfigFile => LoadedConfigFile;
        string IModulrPublishUI.DefaultConfigFilename => DefaultConfigFilename;
        bool IModulrPublishUI.LoadAlternateConfiguration(string alternateConfigurationId)
        {
            return LoadAlternateConfiguration(alternateConfigurationId);
        }

        Payment IModulrPublishUI.AddPayment()
        {
            return AddPayment();
        }
        PaymentAccount IModulrPublishUI.AddPaymentAccount()
        {
            return AddPaymentAccount();
        }
    }
}
