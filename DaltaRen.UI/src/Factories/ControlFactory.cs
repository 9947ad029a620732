/*
 * Builds the user control for a requested BureauControlId, together with the toolbar options that
 * go with it. Make first checks whether the control currently shown has unsaved changes and asks
 * the user, through the control's own dialog or a standard Yes/No/Cancel box. It returns null
 * instead of a new control when the user cancels or saving fails. Otherwise it creates a
 * ConcreteControlFactory from the selection criteria and parameters, whose GetControl maps each id
 * to a new control, passing the criteria and, for some controls, a company id or flags read from
 * the parameters. Options uses the same factory only to obtain visibility settings for the command
 * bar icons.
 */
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.UI.Controls.Interfaces;
using System;
using System.Windows.Forms;

namespace DaltaRen.UI.Factories
{
    /// <summary>
    /// Options to apply to user control
    /// NOTE: Maps to 'View Mode' Command Bar Buttons
    /// </summary>
    public class BureauUserControlOptions
    {
        public BureauUserControlOptions()
        {
            //Always defaulted to TRUE!
            this.PeriodSelectionVisible = true;
            this.ErrorIconVisible = true;
            this.WarningsIconVisible = true;
            this.OustandTasksIconVisible = true;
        }

        /// <summary>
        /// GetControlOptions clears these only for the Dashboard, and it never clears
        /// PeriodSelectionVisible.
        /// </summary>
        public bool PeriodSelectionVisible { get; set; }
        public bool ErrorIconVisible { get; set; }
        public bool WarningsIconVisible { get; set; }
        public bool OustandTasksIconVisible { get; set; }
    }


    public abstract class ControlFactory
    {
        /// <summary>
        /// Set by the constructors. Parameters stays null when only the criteria/companyId
        /// constructor runs, and CompanyId is -1 when no id is given.
        /// </summary>
        public SelectionCriteria SelectionCriteria { get; set; }
        public int CompanyId { get; set; }
        public ControlParameters Parameters { get; set; }

        /// <summary>
        /// Main Factory Method to determine which User Control to create
        /// </summary>
        public static IBureauUserControl Make(BureauControlId control, IBureauUserControl activeControl, SelectionCriteria criteria, ControlParameters parameters = null)
        {
            try
            {
                //If 'activeControl' is Dirty
                if (activeControl != null && activeControl.IsDirty)
                {
                    // Any result other than Yes or Cancel, including No, skips saving and goes on
                    // to load the requested control without saving the changes.
                    DialogResult result = DialogResult.None;
                    //If the control supports a Custom Dirty Dialog, run the Custom Dirty dialog to provide additional features
                    if (activeControl.CustomDirtyDialog)
                    {
                        result = activeControl.ShowCustomDirtyDialog();
                    }
                    else
                    {
                        result = MessageBox.Show("You have made changes that have not been saved." + Environment.NewLine
                                                + Environment.NewLine + "Do you want to save?", "Save Changes?",
                                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    }

                    //If the user wants to save, save it, but only if Saving Succeeds (If Fails, don't load the control!)
                    if (result == DialogResult.Yes)
                    {
                        // Returning null here, as for Cancel, means no control is created, so
                        // callers of Make must expect null.
                        if (!activeControl.SaveChanges())
                            return null;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        //If not saving, don't load the requested control
                        return null;
                    }
                }

                // Substituting an empty parameter set stops the base constructor, which reads the
                // CompanyId entry, from dereferencing null. That read must still succeed on a new
                // ControlParameters.
                if (parameters == null)
                    parameters = new ControlParameters();

                // A fresh factory is made per call and holds only the criteria, parameters and
                // company id for this one request.
                ControlFactory f = new ConcreteControlFactory(criteria, parameters);
                return f.GetControl(control);
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so errors from the dialogs, from
                // SaveChanges or from a control constructor reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Main Factory Method to determine which options to set on the User Control
        /// </summary>
        public static BureauUserControlOptions Options(BureauControlId control)
        {
            try
            {
                // Null criteria is enough here because GetControlOptions reads only the control
                // id.
                ControlFactory f = new ConcreteControlFactory(null, new ControlParameters());
                return f.GetControlOptions(control);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Makes an User Control factory
        /// </summary>
        /// <param name="criteria">Selection Criteria</param>
        /// <param name="companyId">Selected Client</param>
        protected ControlFactory(SelectionCriteria criteria ,int companyId = -1)
        {
            SelectionCriteria = criteria;
            CompanyId = companyId;
        }

        /// <summary>
        /// Chains to the other constructor with the CompanyId entry unboxed to int. Parameters must
        /// therefore be non-null and carry that entry as a boxed int, or construction throws before
        /// Parameters is assigned.
        /// </summary>
        protected ControlFactory(SelectionCriteria criteria, ControlParameters parameters) : this(criteria, (int)parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)])
        {
            Parameters = parameters;
        }

        protected abstract IBureauUserControl GetControl(BureauControlId control);

        protected abstract BureauUserControlOptions GetControlOptions(BureauControlId control);
    }

    public class ConcreteControlFactory : ControlFactory
    {
        internal ConcreteControlFactory(SelectionCriteria criteria, ControlParameters parameters)
            : base(criteria, parameters)
        {

        }

        /// <summary>
        /// Every call constructs a new control. Ids without a case below throw ArgumentException,
        /// so a new BureauControlId value needs a case here before Make can show it.
        /// </summary>
        protected override IBureauUserControl GetControl(BureauControlId control)
        {
            switch (control)
            {
                case BureauControlId.Dashboard:
                    return new Controls.DashboardControl(SelectionCriteria);
                case BureauControlId.TaskList:
                    // A missing or null IsPending entry (the menu passes none) gives null.
                    var isPending = ((string)Parameters.GetValueWithDefault(EnumHelper.GetDescription(ParameterKey.IsPending), null));
                    return new Controls.TaskListControl(SelectionCriteria, isPending);
                case BureauControlId.ClientVariance:
                    return new Controls.ClientVarianceControl(SelectionCriteria);
                case BureauControlId.ClientList:
                    // Gives "Client Name" when no SortByField entry is supplied; the cast assumes
                    // any stored value is a string.
                    string filter = (string)Parameters.GetValueWithDefault(EnumHelper.GetDescription(ParameterKey.SortByField), "Client Name");
                    return new Controls.ClientListControl(SelectionCriteria, filter);
                case BureauControlId.ClientCheckList:
                    // Uses the CompanyId property, which holds the same parameters entry that the
                    // configure cases below read directly.
                    return new Controls.ClientChecklistControl(SelectionCriteria, CompanyId);
                case BureauControlId.ClientBatchProcessing:
                    return new Controls.ClientBatchProcessingControl(SelectionCriteria);
                case BureauControlId.ClientReportPacks:
                    // The ReportMessage entry is read as the run-report flag here and as isGroup
                    // for ConfigureVariance below; no caller sets it, so it is false unless given.
                    var runReport = (bool)Parameters.GetValueWithDefault(EnumHelper.GetDescription(ParameterKey.ReportMessage), false);
                    return new Controls.ConfigureReportingPackControl(SelectionCriteria, CompanyId, runReport);
                case BureauControlId.ConfigureReportPacks:
                    // Passes -1 and false whatever the parameters hold, unlike ClientReportPacks
                    // above, which passes the company id and run-report flag.
                    return new Controls.ConfigureReportingPackControl(SelectionCriteria, -1, false);
                case BureauControlId.ConfigureVariance:
                    // Read straight from the parameters; this equals the CompanyId property set by
                    // the constructor.
                    var companyId = (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)];
                    var isGroup = (bool)Parameters.GetValueWithDefault(EnumHelper.GetDescription(ParameterKey.ReportMessage), false);
                    return new Controls.ConfigureVarianceControl(SelectionCriteria, companyId, isGroup);
                case BureauControlId.ConfigureBureauStructure:
                    return new Controls.ConfigureBureauStructureControl(SelectionCriteria);
                case BureauControlId.ConfigureGroups:
                    return new Controls.ConfigureGroupsControl(SelectionCriteria);
                case BureauControlId.ConfigureBatchProcessing:
                    return new Controls.ConfigureBatchProcessingControl(SelectionCriteria);
                case BureauControlId.ConfigureChecklist:
                    return new Controls.ConfigureCheckListControl(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.ConfigureClientConfig:
                    return new Controls.ConfigureClientConfigControl(SelectionCriteria);
                case BureauControlId.ConfigureAssignClients:
                    return new Controls.ConfigureAssignClients(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.TemporarilyReassignClients:
                    // These controls receive the whole parameter set rather than single values
                    // picked out here.
                    return new Controls.TemporarilyReassignClientsControl(SelectionCriteria, Parameters);
                case BureauControlId.ConfigureAssignChecklist:
                    return new Controls.ConfigureAssignChecklist(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.ConfigureAssignVariance:
                    return new Controls.ConfigureAssignVariance(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.ConfigureAssignReportPacks:
                    return new Controls.ConfigureAssignReportPacks(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.ErrorsWarnings:
                    return new Controls.ErrorsWarningsControl(SelectionCriteria, Parameters);
                case BureauControlId.TaskLog:
                    return new Controls.TaskLogControl(SelectionCriteria);
                case BureauControlId.ConfigureUnAssignClients:
                    return new Controls.ConfigureUnAssignClients(SelectionCriteria, (int)Parameters.Parameters[EnumHelper.GetDescription(ParameterKey.CompanyId)]);
                case BureauControlId.ConfigAudit:
                    return new Controls.ConfigAuditControl(SelectionCriteria, Parameters);
                case BureauControlId.ClientAudit:
                    return new Controls.ClientAuditControl(SelectionCriteria, Parameters);
                case BureauControlId.HMRCMessagesLog:
                    return new Controls.HMRCMessagesLogControl(SelectionCriteria, Parameters);
                default:
                    throw new ArgumentException("Invalid Control Identifier");
            }
        }

        protected override BureauUserControlOptions GetControlOptions(BureauControlId control)
        {
            var opts = new BureauUserControlOptions();
            // Only the Dashboard hides the error, warning and outstanding-task icons. Every other
            // id, including ids that GetControl rejects, gets all options true and raises no
            // exception.
            switch (control)
            {
                case BureauControlId.Dashboard:
                    opts.ErrorIconVisible = false;
                    opts.WarningsIconVisible = false;
                    opts.OustandTasksIconVisible = false;
                    break;
                
            }

            //Return the Options, with proper settings
            return opts;
        }
    }
}
