/*
 * Extends the publisher base with a dialog-driven send that reports its phases through OnGroup. A
 * progress form listens to those events and calls Send from its Load handler. Send first retries
 * cached submissions that failed earlier, then raises Populating, Sending and Updating around
 * base.Send and the overridable hooks. When a send fails and caching is required, it caches the
 * current items. Each retry temporarily replaces Items with one cached batch, and the current
 * items are restored afterwards. Errors are collected in PublisherErrors, shown through
 * EVCErrorsForm, and exposed to COM through explicit interface members.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.UI;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.Models.Properties;
using Brarozo.Payroll.Components.PublisherCore;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Collections;

namespace Brarozo.Payroll.Components.EVC.UI
{
    [ComVisible(true)]
    [Guid("9F4576B7-6B0D-417E-A34A-D54393AD1C4E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EVCPublisherController : EVCPublisher, IDisposable, IEVCPublisherController
    {
        public bool NonModal { get; set; }

        public bool ShowDialogs { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public EVCPublisherController This => this;
        /// <summary>
        /// This is the object that RunMethod calls back into by name. It is stored by
        /// ShowPublishDialog and SendSubmission.
        /// </summary>
        protected object VB6Caller;

        // Record count shown on the processing page
        public int EmployeeCount
        {
            get
            {
                return Items.OfType<EVCEmployee>().Count();
            }
        }

        /// <summary>
        /// Unlike the other constructor, this one skips Initialize, so the mode and flags keep
        /// their defaults.
        /// </summary>
        public EVCPublisherController()
            : base()
        {
        }

        public EVCPublisherController(SubmissionMode mode = SubmissionMode.DevLive, bool showDialogs = true, bool nonModal = false)
            : base()
        {
            Initialize(mode, showDialogs, nonModal);
        }

        public virtual void Initialize(SubmissionMode mode = SubmissionMode.DevLive, bool showDialogs = true, bool nonModal = false)
        {
            base.Initialize(mode);
            // The non-short-circuit Or yields false only when the IsSilent setting is on and
            // showDialogs is false. Every other combination shows dialogs.
            this.ShowDialogs = !Settings.Default.IsSilent | showDialogs;
            this.NonModal = nonModal;
        }


        public DialogResult ShowPublishDialog(object vb6Caller = null)
        {
            VB6Caller = vb6Caller;

            // Show the dialog...
            return ShowPublishDialog(new EVCProgressForm(this));
        }

        [ComVisible(false)]
        internal DialogResult ShowPublishDialog(EVCProgressForm progress)
        {
            var result = DialogResult.No;
            // A null form is replaced by a new one, so both public paths end up here with a live
            // form.
            var progressForm = progress ?? new EVCProgressForm(this);

            if (NonModal)
            {
                // Show raises Load, which runs the whole send, so the result is already set when
                // Show returns and the form can be closed at once.
                progressForm.Show();
                result = progressForm.DialogResult;
                progressForm.Close();
            }
            else
            {
                // Setting DialogResult in Load ends the modal loop, and ShowDialog returns that
                // value.
                result = progressForm.ShowDialog();
                progressForm.Close();
            }

            return result;
        }

        /// <summary>
        /// Only the errors and items are cleared; the caller object and flags are kept.
        /// </summary>
        public void Reset()
        {
            PublisherErrors.Clear();
            Items.Clear();
        }

        public DialogResult SendSubmission(object vb6Caller = null)
        {
            try
            {
                VB6Caller = vb6Caller;
                return ShowPublishDialog(VB6Caller);
            }
            catch (Exception ex)
            {
                HandleError("Problem Sending Submission", ex);
                return DialogResult.No;
            }
        }

        /// <summary>
        /// Each max is the bar percentage at which that phase ends: 1, 10, 90 and 100, in the order
        /// Send raises them.
        /// </summary>
        public void GroupInitialising(int max = 1, string actionText = null) // 1%
        {
            GroupUpdate("Initialising", max, actionText);
        }

        public void GroupPopulating(int max = 10, string actionText = null) // 10%
        {
            GroupUpdate("Populating", max, actionText);
        }

        public void GroupSending(int max = 90, string actionText = null) // 90%
        {
            GroupUpdate("Sending", max, actionText);
        }

        public void GroupUpdating(int max = 100, string actionText = null) // 100%
        {
            GroupUpdate("Updating", max, actionText);
        }

        public delegate void GroupHandler(string text, int max, string actionText);
        public event GroupHandler OnGroup;

        /// <summary>
        /// A null action text reaches subscribers as an empty string.
        /// </summary>
        public void RaiseOnGroup(string text, int max, string actionText = null)
        {
            if (OnGroup != null) { OnGroup(text, max, actionText ?? string.Empty); }
        }

        public delegate void PopulateHandler(EVCPublisherController publishUI);

        public delegate void UpdateHandler(EVCPublisherController publishUI);

        public void ShowHelpLink(string url = null)
        {
            // NOTE: This default to the set Help Link if url is null or whitespace
            Process.Start(String.IsNullOrWhiteSpace(url) ? HelpLink.ToString() : url);
        }

        /// <summary>
        /// Passing true opens the error form even when the list is empty.
        /// </summary>
        public void ShowErrors(bool showIfNoErrorsFound = false)
        {
            if (showIfNoErrorsFound || HasError)
            {
                new EVCErrorsForm(PublisherErrors).ShowDialog();
            }
        }

        // Overridable
        public virtual void RaiseOnPopulate()
        {
        }

        // Overridable
        public virtual void RaiseOnUpdate()
        {
        }

        internal bool Send()
        {
            // Retrying first lets the cached employees be filtered against the current submission,
            // and the current items are restored before the populate hook runs.
            ResendPreviousFailedSubmissions();

            GroupPopulating();
            RaiseOnPopulate();

            GroupSending();

            var isSuccessfulSend = base.Send();

            if (isSuccessfulSend)
            {
                GroupUpdating();
                RaiseOnUpdate();
                return isSuccessfulSend;
            }

            // Only failed sends are cached, keyed with the internal encryption key, so a later
            // Send can retry them.
            if (RequiresCaching)
            {
                CacheUtility.CacheItems(Items, Settings.InternalEncryptionKey);
            }

            return isSuccessfulSend;
        }

        private void ResendPreviousFailedSubmissions()
        {
            try
            {
                // Each null-conditional collapses a missing list or missing employer to a null id,
                // which then fails the check below.
                var employerId = (Items?.OfType<EVCEmployer>())?.FirstOrDefault()?.EmployerId;
                var currentSubmissionHasItems = (Items?.OfType<ICacheableItem>())?.Any() ?? false;

                // Retrying happens only when there is an employer id and the current submission
                // holds at least one cacheable item.
                if (employerId.IsSupplied() && currentSubmissionHasItems)
                {
                    var employeeIdsFromMainSubmission = (Items?.OfType<EVCEmployee>())?.Select(e => e.EmployeeId).ToList();

                    // This copy is needed because AttemptToResend clears and refills Items for
                    // every cached batch.
                    var itemList = new List<ISubmissionItem>();
                    itemList.AddRange(Items);
                    // The three cached kinds are retried in this order: employees, then pay
                    // periods, then year-to-date records.
                    this.AttemptToResend<EVCEmployee>(employerId, employeeIdsFromMainSubmission);
                    this.AttemptToResend<EVCEmployeePayPeriod>(employerId, employeeIdsFromMainSubmission);
                    this.AttemptToResend<EVCEmployeeYearToDate>(employerId, employeeIdsFromMainSubmission);

                    // The current submission's items are put back in their original order before
                    // the main send.
                    Items.Clear();
                    Items.AddRange(itemList);
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        private void AttemptToResend<T>(string employerId, List<string> employeeIdsFromMainSubmission) where T : ICacheableItem
        {
            try
            {
                var cachedSubmissions = CacheUtility.GetCaches<T>(employerId, Settings.InternalEncryptionKey);

                // Cached batches are retried oldest first, by their creation time.
                var cacheList = cachedSubmissions.OrderBy(c => c.CreatedDateTime);
                foreach (var cachedItem in cacheList)
                {
                    Items.Clear();
                    // Only for employees, anyone also in the current submission is removed from
                    // the cached batch. Pay periods and year-to-date items are resent in full.
                    var resendItems = typeof(T) == typeof(EVCEmployee) ? RemoveEmployeesInMainSubmission(employeeIdsFromMainSubmission, cachedItem.Items.Cast<EVCEmployee>().ToList()).Cast<ISubmissionItem>() : cachedItem.Items.Cast<ISubmissionItem>();
                    Items.AddRange(resendItems);

                    // If there are no Items or it sends without error, we can delete the cache, else make a note of the attempt
                    if (resendItems?.Any() != true || base.Send())
                    {
                        CacheUtility.DeleteCache<T>(cachedItem, true);
                    }
                    else
                    {
                        // Record any data we need updated BEFORE passing back to CacheItems (which will save to the same file we read from...)
                        // ...update an attempt counter...
                        cachedItem.PreviousAttempts++;

                        if (cachedItem.HasExpired)
                        {
                            // Has Expired - Let it go!
                            CacheUtility.DeleteCache<T>(cachedItem, true);
                        }
                        else
                        {
                            // Update the main cache item with the items from the Current submission object
                            cachedItem.Items = resendItems.Cast<T>();
                            CacheUtility.SaveToFile(cachedItem, Settings.InternalEncryptionKey);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing as there is potentialy more attempts to make
            }
        }

        private static List<EVCEmployee> RemoveEmployeesInMainSubmission(List<string> employeeIdsToRemove, List<EVCEmployee> itemsInCache)
        {
            try
            {
                // Example: with ids {"2"} and cached employees 1, 2 and 3, the result is 1 and 3.
                // Except also drops repeated entries by their equality. Any failure returns the
                // cached list unfiltered.
                return itemsInCache.Except(itemsInCache.Where(e => employeeIdsToRemove.Contains(e.EmployeeId))).ToList();
            }
            catch (Exception)
            {
                // Do Nothing as there is potentialy more attempts to make
                return itemsInCache;
            }
        }

        internal void HandleError(string message, Exception ex)
        {
            // The exception type name becomes the key, and the caller's message is followed by the
            // exception's message.
            HandleError(ex.GetType().Name ?? "", message + " Error: " + ex.GetMessage());
        }

        internal void HandleError(string key, string message)
        {
            // Any exception from adding the error is swallowed, so reporting an error never
            // throws.
            try
            {
                PublisherErrors.Add(key, message);
            }
            catch
            {
            }
        }

        private void GroupUpdate(string text, int max, string actionText = null)
        {
            // A null action text becomes "Initialising..." for every group, not only the first.
            RaiseOnGroup(text, max, actionText ?? "Initialising...");
        }

        private void ActionUpdate(string pluralText, string singularText = "", int progress = 0, int max = 0)
        {
            RaiseAction(max == 0 ? $"{pluralText}..." : $"{singularText} {progress} of {max}...");
        }

        protected void RunMethod<T>(T client, string methodName, object[] args)
        {
            try
            {
                // Binds late on the caller's own type: through IDispatch for a COM caller.
                client.GetType().InvokeMember(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, client, args);
            }
            catch (Exception ex)
            {
                // A failed late-bound call becomes an error entry instead of propagating to the
                // caller.
                this.HandleError($"Could not Invoke {methodName}", ex);
            }
        }

        #region ======== IEVCPublisherController Methods ========

        /// <summary>
        /// These explicit members forward the COM interface to the inherited members of the same
        /// names.
        /// </summary>
        string[] IEVCPublisherController.Errors => Errors;
        bool IEVCPublisherController.HasError => HasError;
        EVCEmployer IEVCPublisherController.Employer => Employer;
        bool IEVCPublisherController.LoadAlternateConfiguration(string alternateConfigurationId, SubmissionMode mode) => LoadAlternateConfiguration(alternateConfigurationId, mode);
        void IEVCPublisherController.AddEmployee(IEVCEmployee employee) => AddEmployee(employee);
        void IEVCPublisherController.AddEmployees(IEnumerable<IEVCEmployee> employees) => AddEmployees(employees);
        void IEVCPublisherController.AddEmployeePayPeriod(IEVCEmployeePayPeriod employeePayPeriod) => AddEmployeePayPeriod(employeePayPeriod);
        void IEVCPublisherController.AddEmployeePayPeriods(IEnumerable<IEVCEmployeePayPeriod> payPeriods) => AddEmployeePayPeriods(payPeriods);
        void IEVCPublisherController.AddEmployeeYearToDate(IEVCEmployeeYearToDate employeeYearToDate) => AddEmployeeYearToDate(employeeYearToDate);
        void IEVCPublisherController.AddEmployeeYearToDates(IEnumerable<IEVCEmployeeYearToDate> employeeYearToDates) => AddEmployeeYearToDates(employeeYearToDates);

        #endregion
    }
}
