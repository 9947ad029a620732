using RemoteEntryPayrollModule.Logging;
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows.Commands
{
    /// <summary>
    /// command to create or update a payroll
    /// </summary>
    internal class CreateUpdatePayrollCommand : BasePayrollCommand
    {
        /// <summary>
        /// The product code to create the payroll for
        /// </summary>
        private string ProductCode { get; set; }
        /// <summary>
        /// The licence key to create the payroll for, this contains the pay frequency
        /// </summary>
        private string LicenceKey { get; set; }
        /// <summary>
        /// The company ref number
        /// </summary>
        private int CompanyRefNo { get; set; }
        /// <summary>
        /// The paye reference
        /// </summary>
        private string PayeRef { get; set; }
        /// <summary>
        /// The name of the payroll
        /// </summary>
        private string Name { get; set; }
        /// <summary>
        /// The api to invoke to create/update the payroll
        /// </summary>
        private IPayrollAPI PayrollAPI { get; set; }
        /// <summary>
        /// whether account analysis is being used
        /// </summary>
        private bool MultipleAccountGroupsEnabled { get; set; }
        /// <summary>
        /// whether to use analysis levels - uses analysis entries in costings if user has multiple account groups, else creates a default analysis entry for them
        /// </summary>
        private bool UseAnalysislevels { get; set; }
        /// <summary>
        /// generates the command description based on whether we are creating or updating the payroll
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        private static string GetCommandDescription(string pid)
        {
            // A PID that is not blank means the payroll already exists, so the label reads
            // updating.
            if (!string.IsNullOrWhiteSpace(pid))
            {
                return "Updating Payroll";
            }
            return "Creating Payroll";
        }
        /// <summary>
        /// initialises an instance of the CreateUpdatePayrolllCommand
        /// </summary>
        /// <param name="payrollApi">The api to invoke to create/update the payroll</param>
        /// <param name="receiver">receiver to be passed through each command executed</param>
        /// <param name="pid">the PID if updating</param>
        /// <param name="frequency">the name of the frequency to create the payroll for</param>
        /// <param name="periodNo">the period no to create/update from</param>
        /// <param name="taxYear">the tax year to create/update from</param>
        /// <param name="productCode">the product code to create/update for</param>
        /// <param name="licenseKey">the licence key to create/update for</param>
        /// <param name="companyRefNo">the company ref number</param>
        /// <param name="name">the name of the payroll</param>
        /// <param name="payeRef">the paye reference</param>
        /// <param name="multipleAccountGroupsEnabled">whether account analysis is being used</param>
        /// <param name="useAnalysislevels">whether to use analysis levels - uses analysis entries in costings if user has multiple account groups, else creates a default analysis entry for them</param>
        public CreateUpdatePayrollCommand(IPayrollAPI payrollApi, Receiver receiver, string pid, string frequency, int periodNo, int taxYear, string productCode, string licenseKey, int companyRefNo, string name,  string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels) : base(receiver, pid, frequency, periodNo, taxYear, GetCommandDescription(pid))
        {
            // The PID is set again here after the base constructor, so both constructors end with
            // the same fields.
            AddCommonConstructorProperties(payrollApi, pid, productCode, licenseKey, companyRefNo, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels);
        }
        /// <summary>
        /// initialises an instance of the CreateUpdatePayrolllCommand
        /// </summary>
        /// <param name="payrollApi">The api to invoke to create/update the payroll</param>
        /// <param name="receiver">receiver to be passed through each command executed</param>        
        /// <param name="pid">the PID if updating</param>
        /// <param name="productCode">the product code to create/update for</param>
        /// <param name="licenceKey">the licence key to create/update for</param>
        /// <param name="companyRefNo">the company ref number</param>
        /// <param name="name">the name of the payroll</param>
        /// <param name="payeRef">the paye reference</param>
        /// <param name="multipleAccountGroupsEnabled">whether account analysis is being used</param>
        /// <param name="useAnalysislevels">whether to use analysis levels - uses analysis entries in costings if user has multiple account groups, else creates a default analysis entry for them</param>
        public CreateUpdatePayrollCommand(IPayrollAPI payrollApi, Receiver receiver, string pid, string productCode, string licenceKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels) : base(receiver, GetCommandDescription(pid))
        {
            // This overload leaves frequency, period and tax year at their defaults, and Execute
            // does not use them.
            AddCommonConstructorProperties(payrollApi, pid, productCode, licenceKey, companyRefNo, name, payeRef, multipleAccountGroupsEnabled, useAnalysislevels);
        }
        /// <summary>
        /// Initialises the CreateUpdatePayrollCommand
        /// </summary>
        /// <param name="payrollApi">The api to invoke to create/update the payroll</param>
        /// <param name="pid">the PID to create for</param>
        /// <param name="productCode">the product code to create for</param>
        /// <param name="licenseKey">the licence key to create for</param>
        /// <param name="companyRefNo">the company ref number</param>
        /// <param name="name">the name of the payroll</param>
        /// <param name="payeRef">The paye reference</param>
        /// <param name="multipleAccountGroupsEnabled">whether account analysis is being used</param>
        /// <param name="useAnalysislevels">whether to use analysis levels - uses analysis entries in costings if user has multiple account groups, else creates a default analysis entry for them</param>
        private void AddCommonConstructorProperties(IPayrollAPI payrollApi, string pid, string productCode, string licenseKey, int companyRefNo, string name, string payeRef, bool multipleAccountGroupsEnabled, bool useAnalysislevels)
        {
            PID = pid; ProductCode = productCode; LicenceKey = licenseKey; PayeRef = payeRef; Name = name; CompanyRefNo = companyRefNo;
            this.PayrollAPI = payrollApi;
            MultipleAccountGroupsEnabled = multipleAccountGroupsEnabled;
            UseAnalysislevels = useAnalysislevels;
        }
        /// <summary>
        /// Creates the payroll, or updates it when a PID is already held
        /// </summary>
        /// <param name="progressManager">supplied to give progress updates for the user</param>
        /// <param name="logger">log messages via the user using the command</param>
        /// <returns>true if successful, else false</returns>
        public override async Task<bool> Execute(IProgressManager progressManager, Logger logger)
        {
            // A payroll already on the receiver keeps its own PID; that PID, not the one passed
            // in, decides create or amend.
            Receiver = CommandUtils.AddBaseReceiverPayroll(PID, Receiver);

            if (Receiver == null || Receiver.Payroll == null)
            {
                logger?.LogMessage("Receiver is not in a valid state.", "Receiver Payroll has not been supplied.", LogType.Error);
                return false;
            }
            logger?.LogMessage($"PID value is '{Receiver.Payroll.PID}'");
            logger?.LogMessage($"ProductCode value is '{ProductCode}'");
            logger?.LogMessage($"LicenceKey value is '{LicenceKey}'");
            logger?.LogMessage($"CompanyRefNo value is '{CompanyRefNo}'");
            logger?.LogMessage($"Name value is '{Name}'");
            logger?.LogMessage($"PayeRef value is '{PayeRef}'");
            logger?.LogMessage($"MultipleAccountGroupsEnabled value is '{MultipleAccountGroupsEnabled.ToString()}'");
            logger?.LogMessage($"UseAnalysislevels value is '{UseAnalysislevels.ToString()}'");

            bool result = false;

            // A blank PID means no payroll exists online yet, so it is created and the new PID is
            // stored for later commands.
            if (String.IsNullOrWhiteSpace(Receiver.Payroll.PID))
            {
                // Cancel is switched off only while the create call runs; if the call throws it is
                // not switched back on.
                progressManager?.ToggleCancelButton(false);
                Receiver.Payroll.PID = await PayrollAPI.CreatePayrollAsync(ProductCode, LicenceKey, CompanyRefNo, Name, PayeRef, MultipleAccountGroupsEnabled, UseAnalysislevels);
                // Creation counts as success only if the service returned a non-blank PID.
                result = !String.IsNullOrWhiteSpace(Receiver.Payroll.PID);
                progressManager?.ToggleCancelButton(true);
            }
            else
            {
                // Amend sends only name, PAYE reference and analysis flags; product code, licence
                // key and company ref go only on create.
                result = await PayrollAPI.AmendPayrollAsync(Receiver.Payroll.PID, Name, PayeRef, MultipleAccountGroupsEnabled, UseAnalysislevels);
            }
            // The name is written back even when the call failed, so the receiver may show a name
            // the service did not take.
            Receiver.Payroll.Name = Name;
            return result;
        }
    }
}
