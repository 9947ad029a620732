/*
 * Keeps a list of employers and shows a management form over them, either modally or modeless,
 * after checking that the list is non-empty and that every employer is valid. If those checks
 * fail, the collected errors are shown instead of the form. ShowOptInDialog reuses the inherited
 * publish flow: it empties the publisher's items, adds one employer and runs the progress dialog.
 * During that flow, CreateSubmissions turns the pending items into a single opt-in submission.
 * After a successful send, RaiseOnUpdate notifies .NET subscribers and, if a caller object was
 * given, invokes its OnEmployerUpdate method by late binding.
 */
using Brarozo.Payroll.Components.EVC.UI;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.PublisherCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Brarozo.Payroll.Components.EVC.Models.Extensions;

namespace Brarozo.Payroll.Components.EVC.UI
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F25D11FE-253E-4826-8B5C-FB607A0F7585")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCManagementController : EVCPublisherController, IEVCManagementController
    {
        [Newtonsoft.Json.JsonIgnore]
        public EVCManagementController This => this;

        public delegate void EmployerUpdateHandler(EVCEmployer employer);
        public event EmployerUpdateHandler OnEmployerUpdate;

        /// <summary>
        /// Appended to by AddEmployer and AddEmployers with no duplicate check, and validated as a
        /// whole in ShowDialog.
        /// </summary>
        internal readonly List<EVCEmployer> Employers = new List<EVCEmployer>();

        public EVCManagementController() : base() { }
        public EVCManagementController(SubmissionMode mode = SubmissionMode.DevLive, bool nonModal = false) : base(mode, true, nonModal) { }

        public EVCEmployer AddEmployer(EVCEmployer employer = null)
        {
            // A null argument yields a fresh default employer, which is still added and returned.
            if (employer == null)
            {
                employer = new EVCEmployer();
            }

            this.Employers.Add(employer);
            return employer;
        }

        public List<EVCEmployer> AddEmployers(List<EVCEmployer> employers)
        {
            this.Employers.AddRange(employers);
            return Employers;
        }

        public DialogResult ShowDialog(object vb6Caller = null)
        {
            try
            {
                this.VB6Caller = vb6Caller;

                // Both checks run before HasError is read. For an empty list, only the first adds
                // an error, because Any with a predicate is false on an empty list.
                if (!this.Employers.Any()) { HandleError("Invalid Employers", "Employer List is Empty"); }
                if (this.Employers.Any(er => !er.IsValid())) { HandleError("Invalid Employers", "Employers Collection has invalid Employers with either no employer id or no employer name"); }

                if (HasError)
                {
                    this.ShowErrors();
                    return DialogResult.No;
                }

                // The modeless branch returns OK at once, without waiting for the user to close
                // the form.
                if (NonModal)
                {
                    new EVCManagementForm(this).Show();
                    return DialogResult.OK;
                }
                else
                {
                    // The using block disposes the form once the modal loop ends and its result
                    // has been read.
                    using (var EVCManagement = new EVCManagementForm(this))
                    {
                        return EVCManagement.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleError("Problem using the EVC Managment Form", ex);
                return DialogResult.No;
            }
        }

        public DialogResult ShowOptInDialog(EVCEmployer employer)
        {
            // Reset clears both the errors and the items, so only this employer goes into the
            // submission.
            this.Reset();
            this.Items.Add(employer);
            // RaiseOnUpdate returns early while IsSent is false, so no update is raised unless the
            // send sets it again.
            employer.IsSent = false;
            return this.ShowPublishDialog(this.VB6Caller);
        }

        protected override IEnumerable<ISubmission> CreateSubmissions(IEnumerable<Type> pendingTypes, IEnumerable<ISubmissionItem> pendingItems)
        {
            // Only the first EVCEmployer among the pending items is used. If there are none, First
            // throws.
            return new EVCEmployerOptInSubmission(pendingItems.OfType<EVCEmployer>().First()).ToIEnumerable();
        }

        // Overridden
        public override void RaiseOnPopulate()
        {
        }

        // Overridden
        public override void RaiseOnUpdate()
        {
            // Skips both notifications when the employer was not marked as sent.
            if (!this.Employer.IsSent) { return; }

            OnEmployerUpdate?.Invoke(this.Employer);
            
            if (this.VB6Caller != null)
            {
                // RunMethod records a failed invocation in the errors rather than throwing.
                RunMethod(this.VB6Caller, "OnEmployerUpdate", new object[] { this.Employer });
            }
        }

        #region ======== IEVCManagementController Methods ========

        /// <summary>
        /// These explicit members expose the inherited state and configuration call through the COM
        /// interface.
        /// </summary>
        string[] IEVCManagementController.Errors => Errors;
        bool IEVCManagementController.HasError => HasError;
        EVCEmployer IEVCManagementController.Employer => Employer;
        bool IEVCManagementController.LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode) => LoadAlternateConfiguration(alternateConfigurationId, mode);

        #endregion
    }
}
