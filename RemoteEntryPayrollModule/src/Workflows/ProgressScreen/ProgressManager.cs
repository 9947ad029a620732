/*
 * Forwards progress text, completion and messages to an EventAggregator; every publish is skipped
 * when it is built with the parameterless constructor, and StartProgress and ToggleCancelButton do
 * nothing.
 */
using RemoteEntryPayrollModule.Workflows.ProgressManager;
using RemoteEntryWebModels;

namespace RemoteEntryPayrollModule.Workflows.ProgressScreen
{
    internal class ProgressManager: IProgressManager
    {
        private EventAggregator _eventAggregator;

        public void EndProgress()
        {
            // Completion is published as an empty description with the done flag set to true.
            _eventAggregator?.PublishProgress("", true);
        }

        public void SetDescription(string description)
        {
            _eventAggregator?.PublishProgress(description, false);
        }

        public void ProcessMessage(RemoteEntryMessage msg)
        {
            _eventAggregator?.PublishMessage(msg);
        }

        public void StartProgress()
        {}

        public void ToggleCancelButton(bool visible)
        { }

        public ProgressManager()
        {
        }
        public ProgressManager(EventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
    }
}
