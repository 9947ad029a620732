using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Data.Models;
using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.DI;
using DaltaRen.UI.Invocation;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DaltaRen.UI.Controller
{
    /// <summary>
    /// Controls all updates to the run batch view.
    /// </summary>
    public class BureauRunBatchController: BaseController, IBatchProgressManager
    {
        #region Private Vars

        //IBatchProcessor
        private readonly IBatchProcessor _batchProcessor;

        //Run batch to execute
        private readonly int _runBatchID;
       
        //Tax year
        private readonly int _year;

        //Pay frequency
        private readonly string _frequency;

        //Pay period
        private readonly int _period;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onSetTasksProgressCallBack;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onSetCompaniesProgressCallBack;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onSetStatusCallBack;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onSetWarningsCallBack;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onSetErrorsCallBack;

        //Sets progress for notifications
        private SetLabelCallBack _onSetNotificationCallBack;

        //SetLabelCallBack delegates from form.
        private SetLabelCallBack _onTaskComplete;
        /// <summary>
        /// Progress counters that feed the labels and GetProgress; each setter stores its value
        /// before it redraws, so the label text always shows the latest pair.
        /// </summary>
        private int _currentTask;
        private int _totalTask;
        private int _currentCompany;
        private int _totalCompany;

        //Name of the current company.
        private string _companyName;

        //Path of parameter files.
        private string _path;

        //Operator ID.
        private string _operatorID;

        /// <summary>
        /// Passed through to the batch processor unchanged along with the operator ID.
        /// </summary>
        private string _operatorName;

        //Running totals of warnings and errors
        private int _warnings;
        private int _errors;

        //Are we confident that the controller is initialised correctly and so can run tasks safely?
        private bool _isInitialised = true;

        /// <summary>
        /// Created once per controller and never replaced, so after a cancel this controller cannot
        /// start a fresh uncancelled run.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        #endregion

        /// <summary>
        /// Every callback is invoked without a null check, so the form must supply all seven or
        /// progress updates will throw.
        /// </summary>
        public BureauRunBatchController(
            int runBatchID,
            int year, 
            string frequency, 
            int period, 
            string path, 
            string operatorID, 
            SetLabelCallBack onSetTasksProgressCallBack, 
            SetLabelCallBack onSetCompaniesProgressCallBack, 
            SetLabelCallBack onSetStatusCallBack, 
            SetLabelCallBack onSetWarningsCallBack, 
            SetLabelCallBack onSetErrorsCallBack,
            SetLabelCallBack onSetNotifificationCallBack,
            SetLabelCallBack onTaskComplete,
            string operatorName)
        {
            // Registers this instance as the progress manager before anything can fail, so the
            // batch processor resolved below reports back to this controller.
            DIContainer.Bind<IBatchProgressManager>(() => this);

            //set delegates:
            _onSetTasksProgressCallBack = onSetTasksProgressCallBack;
            // The delegates are stored even when binding fails, so the view can still be updated
            // on a controller that cannot run.
            _onSetCompaniesProgressCallBack = onSetCompaniesProgressCallBack;
            _onSetStatusCallBack = onSetStatusCallBack;
            _onSetWarningsCallBack = onSetWarningsCallBack;
            _onSetErrorsCallBack = onSetErrorsCallBack;
            _onSetNotificationCallBack = onSetNotifificationCallBack;
            _onTaskComplete = onTaskComplete;

            //bind
            if (BindAPIManager(InvocationService.InvokedProperties.LinkedApplication))
            {
                //Get batch processor
                _batchProcessor = DIContainer.Get<IBatchProcessor>(new ConstructorParameterOverride("errorWarningService", _errorWarningService));

                // The run parameters are only kept when binding succeeds; otherwise they stay at
                // their defaults and _batchProcessor stays null.
                _runBatchID = runBatchID;
                _year = year;
                _frequency = frequency;
                _period = period;
                _path = path;
                _operatorID = operatorID;
                _operatorName = operatorName;
            }
            else
            {
                // Callers must check IsInitialisedCorrectly before RunBatch or CancelRunningBatch,
                // since both use _batchProcessor, which is null here.
                _isInitialised = false;
            }
        }

        //**********************************************************************

        /// <summary>
        /// Is this controller initialised correctly and is confident it can run a batch
        /// </summary>
        /// <returns></returns>
        public bool IsInitialisedCorrectly()
        {
            // Set once in the constructor and never changed afterwards.
            return _isInitialised;
        } 

        /// <summary>
        /// Update label indicating current company name.
        /// </summary>
        /// <param name="name">Company name</param>
        public void SetActiveCompanyName(string name)
        {
            //update model property
            _companyName = name;

            //update view
            _onSetStatusCallBack($"Running Tasks for {name}");
        }

        /// <summary>
        /// Update curret company label
        /// </summary>
        /// <param name="value">Current company number</param>
        public void SetCurrentCompany(int value)
        {
            //update model property
            _currentCompany = value;

            //update view
            SetProgressCompanies();
        }

        /// <summary>
        /// Update current task label
        /// </summary>
        /// <param name="value">Current task number</param>
        public void SetCurrentTask(int value)
        {
            //update model property
            _currentTask = value;

            //update view
            SetProgressTasks();
        }

        /// <summary>
        /// Update total company label
        /// </summary>
        /// <param name="value">Total number of companies</param>
        public void SetTotalCompany(int value)
        {
            //update model property
            _totalCompany = value;

            //update view
            SetProgressCompanies();
        }

        /// <summary>
        /// Update total task label
        /// </summary>
        /// <param name="value">Total number of tasks</param>
        public void SetTotalTask(int value)
        {
            //update model property
            _totalTask = value;

            //update view
            SetProgressTasks();
        }

        /// <summary>
        /// Update current warnings label
        /// </summary>
        /// <param name="value">Current number of warnings</param>
        public void SetWarnings(int value)
        {
            //update model property
            _warnings = value;

            //update view
            _onSetWarningsCallBack($"Warnings ({value})");

            //Update notification balloon
            _onSetNotificationCallBack(GetProgress());
        }

        /// <summary>
        /// Update current errors label
        /// </summary>
        /// <param name="value">Current number of errors</param>
        public void SetErrors(int value)
        {
            //update model property
            _errors = value;

            //update view
            _onSetErrorsCallBack($"Errors ({value})");
           
            //Update notification balloon
            _onSetNotificationCallBack(GetProgress());
        }

        /// <summary>
        /// Update compare tasks progress label
        /// </summary>
        private void SetProgressTasks()
        {
            //Update tasks process view
            _onSetTasksProgressCallBack($"{_currentTask} of {_totalTask} Tasks Complete");

            //Update notification balloon
            _onSetNotificationCallBack(GetProgress());
        }

        /// <summary>
        /// Update compare companies progress label
        /// </summary>
        private void SetProgressCompanies()
        {
            //Update tasks process view
            _onSetCompaniesProgressCallBack($"{ _currentCompany} of {_totalCompany} Companies Complete");

            //Update notification balloon
            _onSetNotificationCallBack(GetProgress());
        }

        /// <summary>
        /// Update run details when a task is complete.
        /// </summary>
        public void OnTaskComplete()
        {
            //Add text
            _onTaskComplete("Task Complete");
        }

        /// <summary>
        /// Executes the run batch.
        /// </summary>
        /// <returns>Task</returns>
        public System.Threading.Tasks.Task RunBatch()
        {
            //Get run batch
            var runBatchExtended = GetRunBatchExtended(_runBatchID);
            
            //Run batch and return task for async \ await
            return _batchProcessor.ExecuteRunBatchExtended(runBatchExtended, _year, _frequency, _period, _path, _operatorID, cancellationTokenSource.Token, _operatorName);
        }

        /// <summary>
        /// Stops the processor first and then signals the token passed to ExecuteRunBatchExtended,
        /// so work that watches either path sees the cancel.
        /// </summary>
        public void CancelRunningBatch()
        {
            _batchProcessor.CancelRunningBatch();
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Builds the notification text. Percentages use integer division and round down: 3 of 8
        /// companies gives 300 / 8 = 37%. A zero total gives 0% rather than dividing by zero.
        /// </summary>
        public string GetProgress()
        {
            var companyPercent = _totalCompany > 0 ? (100 * _currentCompany) / _totalCompany : 0;
            var taskPercent = _totalTask > 0 ? (100 * _currentTask) / _totalTask : 0;
            // Counts above 100 are capped in the text, so 150 warnings shows as ">100" and exactly
            // 100 shows as "100".
            var warningText = _warnings > 100 ? ">100" : _warnings.ToString();
            var errorText = _errors > 100 ? ">100" : _errors.ToString();

            return $"Companies: {companyPercent}%\nTasks: {taskPercent}%\nWarnings: {warningText}\nErrors: {errorText}";
        }
    }
}
