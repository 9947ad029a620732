/*
 * Runs a workflow's queued commands in order, passing each the shared progress manager and logger.
 * Subclass constructors fill CommandQueue, and Execute dequeues one command at a time. It stops at
 * the first command that returns false, after the last command, or once the cancellation token is
 * set. Progress is started before the first command and ended after the loop, and each command's
 * Description is shown and logged. Exceptions are logged and then either rethrown or passed to the
 * progress manager as a message, depending on Configuration.ThrowExceptionsInsteadOfUsingEvents.
 */
using System;

using System.Threading.Tasks;
using RemoteEntryWebModels;

using RemoteEntryPayrollModule.Workflows.ProgressManager;
using System.Security.Cryptography.X509Certificates;
using RemoteEntryPayrollModule.Logging;
using System.Threading;
using System.Net.Http;
using RemoteEntryPayrollModule.Workflows.Commands;

namespace RemoteEntryPayrollModule.Workflows
{
    /// <summary>
    /// The Base Workflow
    /// </summary>
    /// <seealso cref="RemoteEntryPayrollModule.Workflows.Workflow" />
    class BaseWorkflow : Workflow
    {


        public BaseWorkflow(IProgressManager IProgressManager, Logger logger, Configuration configuration) : base(IProgressManager, logger, configuration) { }

        public override async Task<bool> Execute(CancellationToken cancellationToken)
        {
            try
            {

                // A null or empty queue counts as success, so true is returned without starting
                // progress. Because Dequeue consumes the queue, calling Execute again on the same
                // instance finds it empty and also returns true.
                if (CommandQueue != null && CommandQueue.Count > 0)
                {

                    Logger?.LogMessage("workflow starting..." + CommandQueue.Count + " commands to execute.");



                    if (ProgressManager != null)
                    {
                        Logger?.LogMessage("Starting Progress Manger.");
                        // start the progress manager
                        ProgressManager.StartProgress();
                        Logger?.LogMessage("Progress Manger Progress Started.");
                    }
                    else
                    {
                        Logger?.LogMessage("ProgressManager is null when starting progress of workflow.", "", LogType.Warning);
                    }

                    Command command;

                    bool success = true;

                    while (CommandQueue.Count > 0)
                    {
                        command = CommandQueue.Dequeue();

                        if (ProgressManager != null)
                        {
                            Logger?.LogMessage("Setting Progress Manger Description.");
                            // top thing that will be displayed is a title before any progress bars hence a description 
                            try
                            {
                                //update the progress bar else empty there will be no description taskProgress bar.
                                ProgressManager.SetDescription(command.Description);
                            }
                            catch (Exception)
                            {
                                // A failed description update is only logged as a warning, so the
                                // command still runs.
                                Logger?.LogMessage("RPEException: Dev express failed to update label", "", LogType.Warning, true);
                            }

                        }
                        Logger?.LogMessage($"{command.Description} command start.");

                        success = await command.Execute(ProgressManager, Logger);


                        // Suppose three commands are queued and the second returns false. The
                        // third is never dequeued, and the second's error message, if any, is
                        // shown as a warning. EndProgress still runs after the break, and Execute
                        // returns false with one command left in the queue.
                        if (!success)
                        {
                            string errMessage = command.GetErrorMessage();
                            if (!string.IsNullOrEmpty(errMessage))
                            {
                                // The message is passed to the progress manager to be shown.
                                ProgressManager?.ProcessMessage(new RemoteEntryMessage(LogType.Warning, errMessage));
                            }
                            Logger?.LogMessage($"{command.Description} command returned false value.", "", LogType.Error);
                            break;
                        }
                        else
                        {
                            Logger?.LogMessage($"{command.Description} command returned true value.");
                            Logger?.LogMessage($"CommandQueue now contains {CommandQueue.Count} commands.");
                            Logger?.LogMessage("Cancellation token value is " + cancellationToken.IsCancellationRequested);
                        }

                        // Cancellation is checked only after a command finishes, so the first
                        // queued command always runs. A cancelled run returns the last command's
                        // result, which is true here, not a cancelled flag.
                        if (CommandQueue.Count == 0 || cancellationToken.IsCancellationRequested)
                            break;
                    }// end while loop

                    if (ProgressManager != null)
                    {
                        Logger?.LogMessage("Ending Progress Manger.");
                        ProgressManager.EndProgress();
                        Logger?.LogMessage("Progress Manger Progress Ending.");
                    }
                    return success;

                }

                return true;

            }
            catch (RPEException ex)
            {
                Logger?.LogMessage("RPEException:" + ex.RPEMessage.Message, ex.RPEMessage.Detail, LogType.Error, true);
                // When the flag is false, the exception becomes a progress-manager message and
                // control falls through to return false; EndProgress is not called on this path.
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    throw;
                else
                    ProgressManager?.ProcessMessage(ex.RPEMessage);
            }
            catch (Exception ex)
            {
                Logger?.LogMessage("Exception:" + ex.Message, ex.ToString(), LogType.Error, true);
                if (this.Configuration.ThrowExceptionsInsteadOfUsingEvents)
                    throw;
                else
                    ProgressManager?.ProcessMessage(Utils.GenerateUnhandledExceptionMessage(ex, LogType.Warning));
            }
            return false;
        }


        public async override Task<bool> Execute()
        {
            try
            {
                // Passes CancellationToken.None, so only a failing command or an emptied queue
                // ends the loop.
                return await this.Execute(CancellationToken.None);
            }
            catch
            {
                throw;
            }
        }


    }
}
