/*
 * A runnable workflow whose Execute reports success as a bool, with or without a
 * CancellationToken, and whose Receiver is also what the controller's WorkflowResult returns.
 */
using System.Threading;
using System.Threading.Tasks;

namespace RemoteEntryPayrollModule.Workflows
{
    internal interface IWorkflow
    {
        Task<bool> Execute(CancellationToken cancellationToken);
        Task<bool> Execute();

        Receiver Receiver { get; }
    }
}
