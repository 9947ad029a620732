/*
 * Progress callbacks handed to workflows: description text, start and end of progress, cancel
 * button visibility, and RemoteEntryMessage processing.
 */
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule.Workflows.ProgressManager
{
    public interface IProgressManager
    {
        void SetDescription(string description);
        void StartProgress();
        void EndProgress();
        void ToggleCancelButton(bool visible);

        void ProcessMessage(RemoteEntryMessage msg);
    }
}
