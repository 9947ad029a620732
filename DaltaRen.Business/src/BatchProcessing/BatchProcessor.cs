/*
 * Runs a batch of payroll tasks for a set of companies on a background task, reporting progress
 * and logging warnings and errors along the way. ExecuteRunBatchExtended opens the payroll, then
 * walks each company and its task list through the API manager. It makes at most two passes, so
 * tasks that neither completed nor failed outright get one more try. Progress rests on three
 * fields shared by the loop and its helpers: completed tasks, completed companies, and a
 * per-company count of finished tasks that promotes a company to complete once all its tasks are
 * done. The batch is marked Complete at the end only when nothing has set its status to Error.
 */
using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Managers.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.Data.Repositories.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DaltaRen.Business.BatchProcessing
{
	public class BatchProcessor : IBatchProcessor
	{
		private readonly IAPIManager _apiManager;
		private readonly IBatchProgressManager _progressManager;

		private readonly ICompanyRepository _companyRepository;
		private readonly IRunBatchRepository _runBatchRepository;
		private readonly IRunBatchCompanyRepository _runBatchCompanyRepository;
		private readonly IRunBatchCompanyTaskRepository _runBatchCompanyTaskRepository;
		private readonly IErrorWarningService _errorWarningService;
		private readonly ITaskRepository _taskRepository;
		private readonly ICompanyChecklistRepository _companyChecklistRepository;
		private readonly IChecklistTaskRepository _checklistTaskRepository;

		/// <summary>
		/// Running extended RunBatch object
		/// </summary>
		private RunBatchExtended _runningBatchExtended;
		/// <summary>
		/// Count of finished tasks per company, skipped ones included; when it reaches the size of
		/// the company's task list, the company is added to _completedCompanies.
		/// </summary>
		private Dictionary<RunBatchCompany, int> _taskCompletedPerCompany = new Dictionary<RunBatchCompany, int>();
		/// <summary>
		/// Companies that need no more work this run: done, archived, ended by a CompanyEnd task,
		/// or not openable. The pass loop stops once this holds every company.
		/// </summary>
		HashSet<RunBatchCompany> _completedCompanies = new HashSet<RunBatchCompany>();
		/// <summary>
		/// Tasks that are not run again: finished, failed without retry, or skipped after an
		/// earlier failure in the same company.
		/// </summary>
		HashSet<RunBatchCompanyTask> _completedTasks = new HashSet<RunBatchCompanyTask>();
		/// <summary>
		/// Last task looked up, whose name tags the API warnings and errors logged later, including
		/// those logged for a company that could not be opened.
		/// </summary>
		private Data.Models.Task _currentTask = new Data.Models.Task();
				
		public BatchProcessor(IAPIManager apiManager, IBatchProgressManager progressManager, ICompanyRepository companyRepository,
			IRunBatchRepository runBatchRepository, IRunBatchCompanyRepository runBatchCompanyRepository, IRunBatchCompanyTaskRepository runBatchCompanyTaskRepository, IErrorWarningService errorWarningService, 
			ITaskRepository taskRepository, ICompanyChecklistRepository companyChecklistRepository, IChecklistTaskRepository checklistTaskRepository)
		{
			_apiManager = apiManager;
			_progressManager = progressManager;

			_companyRepository = companyRepository;
			_runBatchRepository = runBatchRepository;
			_runBatchCompanyRepository = runBatchCompanyRepository;
			_runBatchCompanyTaskRepository = runBatchCompanyTaskRepository;

			_errorWarningService = errorWarningService;
			_taskRepository = taskRepository;
			_companyChecklistRepository = companyChecklistRepository;
			_checklistTaskRepository = checklistTaskRepository;
		}

		/// <summary>
		/// Returns at once with the started task. The three progress fields are reset inside it, so
		/// an instance holds one run's state at a time, and CancelRunningBatch acts on the batch
		/// passed in last.
		/// </summary>
		public System.Threading.Tasks.Task ExecuteRunBatchExtended(RunBatchExtended runBatchExtended, int year, string frequency, int period, string path, string operatorID, CancellationToken token, string operatorName)
		{
			return System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				bool payrollOpen = false, companyOpen = false;

				_runningBatchExtended = runBatchExtended;

				int retryCount = 0;

				// One entry per company; for example, two companies with 3 and 2 tasks give
				// totalCompany 2 and totalTask 5.
				int totalCompany = runBatchExtended.RunBatchCompanyTasks.Count;
				_progressManager.SetTotalCompany(totalCompany);
				int totalTask = runBatchExtended.RunBatchCompanyTasks.Sum(kvp => kvp.Value.Count);
				_progressManager.SetTotalTask(totalTask);

				int warningsCount = 0;
				int errorsCount = 0;

				_progressManager.SetWarnings(warningsCount);
				_progressManager.SetErrors(errorsCount);

				_completedCompanies.Clear();
				_completedTasks.Clear();
				_taskCompletedPerCompany.Clear();

				// Seeds each company's finished-task count with zero, so
				// IncrementTaskAndUpdateCompanyIfNeeded can index it without a missing key.
				for (int companyCounter = 0; companyCounter < totalCompany; companyCounter++)
				{
					var kvp = runBatchExtended.RunBatchCompanyTasks.ElementAt(companyCounter);

					RunBatchCompany item = kvp.Key;
					_taskCompletedPerCompany.Add(item, 0);
				}

				try
				{
					// If the payroll does not open, no company is processed and nothing records an
					// error, so the batch ends as Complete unless its status already reads Error.
					if (_apiManager.OpenPayroll(path, operatorID))
					{
						payrollOpen = true;
						// retryCount is tested before it increments, so there are at most two
						// passes: 0 < 2 and 1 < 2 run, then 2 < 2 stops. On the second pass
						// retryCount equals 2. Each pass works only on companies and tasks not yet
						// marked complete.
						while (_completedCompanies.Count < totalCompany && retryCount++ < 2)
						{
							for (int companyCounter = 0; companyCounter < totalCompany; companyCounter++)
							{
								var kvp = runBatchExtended.RunBatchCompanyTasks.ElementAt(companyCounter);

								RunBatchCompany item = kvp.Key;
								List<RunBatchCompanyTask> myTaskItems = kvp.Value;

								Company company = _companyRepository.GetItem(item.CompanyID);

								if (IsCompanyIncomplete(item))
								{
									// An archived company is never opened. One warning is logged
									// and the company with all its tasks counts as done, so
									// progress still reaches the totals.
									if (company.Archived)
									{
										_errorWarningService.CreateWarning(company.ID, DateTime.Now, year, frequency, period, $"Company {company.FullName} is archived", null,
											runBatchExtended.RunBatch.ID, operatorName: operatorName);

										_progressManager.SetWarnings(++warningsCount);
										_completedCompanies.Add(item);

										foreach (RunBatchCompanyTask taskItem in myTaskItems)
										{
											_completedTasks.Add(taskItem);
										}
										_progressManager.SetCurrentTask(_completedTasks.Count);
										_progressManager.SetCurrentCompany(_completedCompanies.Count);

										// Returning from inside the try still closes the payroll
										// in the outer finally, but skips the final Complete
										// status update.
										if (HasUserCancelled(token, totalCompany, totalTask))
										{
											return;
										}
										continue;
									}

									try
									{
										// When the company opens, its pending tasks run in list
										// order; when it does not, the else branch logs the API's
										// messages and marks the company done.
										if (_apiManager.OpenCompany(item.CompanyID))
										{
											companyOpen = true;


											_progressManager.SetActiveCompanyName(company.FullName);

											for (int taskCounter = 0; taskCounter < myTaskItems.Count; taskCounter++)
											{
												RunBatchCompanyTask taskItem = myTaskItems[taskCounter];

												// Tasks finished or skipped on the first pass are
												// passed over on the second.
												if (IsTaskIncomplete(taskItem))
												{
													bool taskIsSuccessful = false;
													var result = (TaskResult)(-1);
													try
													{
														// Arguments 1 and 3 go through Convert.ToInt32, so
														// they must hold an integer or a [PERIOD] or [YEAR]
														// placeholder. An empty or non-numeric value throws,
														// and the task is logged as failed in the catch
														// below.
														var taskParameters = GetTaskParameters(taskItem.TaskID, year, frequency, period);

														result = _apiManager.ExecuteTask(taskItem.TaskID,
															Convert.ToInt32(taskParameters[0].ToString()), taskParameters[1].ToString(), Convert.ToInt32(taskParameters[2].ToString()), taskParameters[3].ToString(), taskParameters[4].ToString(),
															taskParameters[5].ToString(), taskParameters[6].ToString(), taskParameters[7].ToString(),
															taskParameters[8].ToString(), taskParameters[9].ToString());
														
														_currentTask = _taskRepository.GetItem(taskItem.TaskID);

														taskIsSuccessful = true;														
													}													
													catch (Exception exception)
													{
														Data.Models.Task task = _taskRepository.GetItem(taskItem.TaskID);

														_errorWarningService.CreateError(company.ID, DateTime.Now, year, frequency, period,
															$"Task {task.Name} could not be executed" + GetRecursiveErrorMessage(exception), null,
															runBatchExtended.RunBatch.ID, task.Name, operatorName: operatorName);
														_currentTask = task; // Set the task in a way so we can log the warnings emitted by the API for this task...
														
														// Any task exception marks the whole batch as Error
														// and saves it at once. The failed task itself stays
														// incomplete, so the second pass runs it again while
														// the tasks after it stay skipped.
														_runningBatchExtended.RunBatch.Status = RunBatchStatus.Error;
														_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
														_progressManager.SetErrors(++errorsCount);
													}

													List<string> warnings = new List<string>();
													var toList = new List<string>();

													if (taskIsSuccessful)
													{
														// A CompleteWithErrrorsNoRetry task is not marked
														// done below, so it runs again on the second pass,
														// and its API warnings and errors are logged only
														// then. Every other successful result logs them
														// immediately.
														if (result != TaskResult.CompleteWithErrrorsNoRetry || retryCount == 2)
														{
															//Log warnings and errors
															UpdateWarnings(ref warningsCount, year, frequency, period, runBatchExtended.RunBatch.ID, company.ID, _currentTask.Name, operatorName);
															UpdateErrors(ref errorsCount, year, frequency, period, runBatchExtended.RunBatch.ID, company.ID, _currentTask.Name, operatorName);
														}

														// If Task completed successfully or Task failed with no Retry, so we don't have to retry it again
														// i.e. CompleteNoRetry, FailureNoRetry
														bool mustCompleteTask = result == TaskResult.CompleteNoRetry
															|| result == TaskResult.FailureNoRetry;
														// Results other than these two leave the task
														// pending, so it runs again on the next pass.
														if (mustCompleteTask)
														{
															_completedTasks.Add(taskItem);
															IncrementTaskAndUpdateCompanyIfNeeded(item);
															_progressManager.SetCurrentTask(_completedTasks.Count);
															_progressManager.SetCurrentCompany(_completedCompanies.Count);
															// Both results end the task, but only
															// CompleteNoRetry is stored as Completed; a
															// FailureNoRetry task is saved as not completed.
															taskItem.Completed = result == TaskResult.CompleteNoRetry;
															_runBatchCompanyTaskRepository.UpdateItem(taskItem);

															_progressManager.OnTaskComplete();
														}
													}

													// If the task has theoretically failed, then just skip that task and all others for that company, they won't work anyway!
													// If there are warnings, then we need to do the same because a successful TaskResult doesn't mean 'NO' warnings
													if (taskIsSuccessful == false ||  toList.Any() ||  result == TaskResult.FailureNoRetry)
													{
														// Marks every later task of this company as done
														// without running it, which can complete the company
														// through the per-company count. Example with 4
														// tasks: an exception on task 1 adds tasks 2 to 4
														// for a count of 3, so only task 1 is rerun on the
														// second pass; FailureNoRetry on task 1 has already
														// added it, so the count reaches 4 and the company
														// completes.
														for (int indexOfTask = taskCounter + 1; indexOfTask < myTaskItems.Count; indexOfTask++)
														{
															RunBatchCompanyTask myTaskItem = myTaskItems[indexOfTask];

															if (_completedTasks.Contains(myTaskItem) == false)
															{
																_completedTasks.Add(myTaskItem);
																IncrementTaskAndUpdateCompanyIfNeeded(item);																
															}
														}

														_progressManager.SetCurrentTask(_completedTasks.Count);
														_progressManager.SetCurrentCompany(_completedCompanies.Count);
													}

													// Cancellation is checked only between tasks, so a
													// running task finishes before the run stops.
													if (HasUserCancelled(token, totalCompany, totalTask))
													{
														return;
													}

													// Update and stop all other tasks since a Payroll ending task has been encountered
													if (toList.Any() || result == TaskResult.FailureNoRetry || result == TaskResult.CompleteWithErrrorsNoRetry)
													{
														break; // End loop completely for particular company if a FailureNoRetry is encountered
													}
													
													// If this is a task to 'End' the Company, then mark it as complete and move on
													if (TaskActionType(company.ID, taskItem.TaskID) == ActionType.CompanyEnd)
													{
														// A CompanyEnd task finishes the company even if
														// later tasks in its list were never run.
														_completedCompanies.Add(item);
														break;
													}
												}
											}

											// Only a company in _completedCompanies is saved as
											// Completed; any other is left for the second pass.
											if (_completedCompanies.Contains(item))
											{
												item.Completed = true;
												_runBatchCompanyRepository.UpdateItem(item);
											}
										}
										else
										{
											// The company could not be opened. Messages the API
											// holds are logged under the last task's name, and the
											// company is marked done so it is not retried.
											UpdateWarnings(ref warningsCount, year, frequency, period, runBatchExtended.RunBatch.ID, company.ID, _currentTask.Name, operatorName);
											UpdateErrors(ref errorsCount, year, frequency, period, runBatchExtended.RunBatch.ID, company.ID, _currentTask.Name, operatorName);

											// Mark it as complete regardless of having problems......
											_completedCompanies.Add(item);
										}
									}
									catch (Exception ex)
									{
										_errorWarningService.CreateError(
											company.ID, DateTime.Now, year, frequency, period,
											$"Error occurs while processing Company {company.FullName}, Error:" + GetRecursiveErrorMessage(ex), null,
											runBatchExtended.RunBatch.ID, null, operatorName);

										_runningBatchExtended.RunBatch.Status = RunBatchStatus.Error;
										_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
										_progressManager.SetErrors(++errorsCount);

										if (HasUserCancelled(token, totalCompany, totalTask))
										{
											return;
										}
									}
									finally
									{
										try
										{
											// A closing failure is logged and sets Error, but the
											// loop still goes on to the next company.
											if (companyOpen)
											{
												_apiManager.CloseCompany();
											}
										}
										catch (Exception closeExc)
										{
											_errorWarningService.CreateError(company.ID, DateTime.Now, year, frequency, period,
												$"Error occurs while Closing Company {company.FullName}, Error: " + GetRecursiveErrorMessage(closeExc), null,
												runBatchExtended.RunBatch.ID, null, operatorName);

											_runningBatchExtended.RunBatch.Status = RunBatchStatus.Error;
											_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
											_progressManager.SetErrors(++errorsCount);
										}
									}

									if (HasUserCancelled(token, totalCompany, totalTask))
									{
										return;
									}
									continue;
								}

								//Log outstanding warnings and errors for an already completed company
								UpdateWarnings(ref warningsCount, year, frequency, period, runBatchExtended.RunBatch.ID, null, _currentTask.Name, operatorName);
								UpdateErrors(ref errorsCount, year, frequency, period, runBatchExtended.RunBatch.ID, null, _currentTask.Name, operatorName);
							}
						}
					}

				}
				catch (Exception ex)
				{
					// Catches exceptions outside the per-company handler, such as one from
					// OpenPayroll or from loading or checking a company record. They are logged
					// with no company ID and end the run as Error.
					_errorWarningService.CreateError(
						null, DateTime.Now, year, frequency, period,
						$"Error occurs while processing Batch ID {runBatchExtended.RunBatch.BatchID} " + GetRecursiveErrorMessage(ex), null,
						runBatchExtended.RunBatch.ID, null, operatorName);

					_runningBatchExtended.RunBatch.Status = RunBatchStatus.Error;
					_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
					_progressManager.SetErrors(++errorsCount);
				}
				finally
				{
					try
					{
						// The payroll is closed only if it was opened; a closing failure is logged
						// and sets Error.
						if (payrollOpen)
						{
							_apiManager.ClosePayroll();
						}
					}
					catch (Exception closeExc)
					{
						_errorWarningService.CreateError(null, DateTime.Now, year, frequency, period,
							$"Error occurs while closing processing of Batch ID {runBatchExtended.RunBatch.BatchID}" + GetRecursiveErrorMessage(closeExc), null,
							runBatchExtended.RunBatch.ID, null, operatorName);

						_runningBatchExtended.RunBatch.Status = RunBatchStatus.Error;
						_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
						_progressManager.SetErrors(++errorsCount);
					}

				}

				// An Error set anywhere in the run, even by a single failed task, keeps the batch
				// from being marked Complete.
				if (_runningBatchExtended.RunBatch.Status != RunBatchStatus.Error)
				{
					runBatchExtended.RunBatch.Status = RunBatchStatus.Complete;
					_runBatchRepository.UpdateItem(runBatchExtended.RunBatch);
				}
			});
		}
		/// <summary>
		/// Returns the ten task arguments with [PERIOD], [YEAR] and [FREQ] replaced by the run
		/// values; an unset argument becomes an empty string, so the array always holds ten.
		/// </summary>
		private object[] GetTaskParameters(int taskID, int year, string frequency, int period)
		{
			var task = this._taskRepository.GetItem(taskID);

			var taskParameters = new List<object>()
			{
				task.Arg01, task.Arg02, task.Arg03, task.Arg04, task.Arg05, task.Arg06, task.Arg07, task.Arg08, task.Arg09,task.Arg10
			};

			// Support for queries
			for (var argsExtIndex = 0; argsExtIndex < taskParameters.Count(); argsExtIndex++)
			{
				var taskParameter = taskParameters[argsExtIndex];
				if (taskParameter == null)
				{
					continue;
				}

				// Only an argument whose whole text equals a placeholder is replaced; with period
				// 7, "[PERIOD]" becomes "7", but "P[PERIOD]" stays as it is.
				if (taskParameter.ToString() == "[PERIOD]")
				{
					taskParameters[argsExtIndex] = period.ToString();
				}
				else if (taskParameter.ToString() == "[YEAR]")
				{
					taskParameters[argsExtIndex] =  year.ToString();				 
				}
				else if (taskParameter.ToString() == "[FREQ]")
				{
					taskParameters[argsExtIndex] = frequency;
				}
			}
			// Null arguments become empty strings, so the caller's ToString calls on all ten
			// entries do not throw.
			var parameters = taskParameters.Select(p => p ?? "").ToArray();

			return parameters;
		}

		private string GetRecursiveErrorMessage(Exception ex)
		{
			// Keeps only the innermost exception's message, followed by two line breaks; the
			// messages of all wrapping exceptions are dropped.
			return (ex.InnerException == null)
				? ex.Message + Environment.NewLine + Environment.NewLine
				: GetRecursiveErrorMessage(ex.InnerException);
		}

		private void UpdateWarnings(ref int warningsCount, int year, string frequency, int period, int runBatchID, int? companyID, string taskName = null, string operatorName = null)
		{
			// Drains the API's pending warnings; the running total grows by their count before
			// each one is saved.
			var warnings = _apiManager.GetTaskWarnings().ToList();

			warningsCount = warningsCount + warnings.Count;
			_progressManager.SetWarnings(warningsCount);
			foreach (var warning in warnings)
			{				
				// Text containing a '|' is split: the second part goes in as the message and the
				// first as the following argument, and any further parts are dropped. Text without
				// a bar is logged whole, with null in that argument.
				var values = warning.Split('|');

				if (values.Length > 1)
				{
					_errorWarningService.CreateWarning(companyID, DateTime.Now, year, frequency, period, values[1].ToString(), values[0].ToString(), runBatchID, taskName, operatorName: operatorName);
				}
				else
				{
					_errorWarningService.CreateWarning(companyID, DateTime.Now, year, frequency, period, values[0].ToString(), null, runBatchID, taskName, operatorName: operatorName);
				}
			}
		}

		private void UpdateErrors(ref int errorsCount, int year, string frequency, int period, int runBatchID, int? companyID, string taskName = null, string operatorName = null)
		{
			var errors = _apiManager.GetTaskErrors().ToList();

			errorsCount = errorsCount + errors.Count;
			_progressManager.SetErrors(errorsCount);
			foreach (var error in errors)
			{
				// Same split rule as for warnings: the second part is the message, the first part
				// the following argument.
				var values = error.Split('|');

				if (values.Length > 1)
				{
					_errorWarningService.CreateError(companyID, DateTime.Now, year, frequency, period, values[1].ToString(), values[0].ToString(), runBatchID, taskName, operatorName: operatorName);
				}
				else
				{
					_errorWarningService.CreateError(companyID, DateTime.Now, year, frequency, period, values[0].ToString(), null, runBatchID, taskName, operatorName: operatorName);
				}
			}
		}
		
		#region Private helper methods
		/// <summary>
		/// Check if User has attempted to cancel Run Batch task
		/// </summary>
		/// <param name="token"></param>
		/// <param name="totalCompany"></param>
		/// <param name="totalTask"></param>
		/// <returns></returns>
		private bool HasUserCancelled(CancellationToken token, int totalCompany, int totalTask)
		{
			// On cancel, progress is set to the totals so the display reads as finished.
			if (token.IsCancellationRequested)
			{
				_progressManager.SetCurrentCompany(totalCompany);
				_progressManager.SetCurrentTask(totalTask);
				return true;
			}
			return false;
		}

		private void IncrementTaskAndUpdateCompanyIfNeeded(RunBatchCompany item)
		{
			// Indexing throws if the company was not seeded at the start of the run.
			var numberOfTaskCompletedForCompany = _taskCompletedPerCompany[item];

			var updatedNumberOfTaskCompletedForCompany = ++numberOfTaskCompletedForCompany;
			_taskCompletedPerCompany[item] = updatedNumberOfTaskCompletedForCompany;

			// For example, a company with 3 tasks joins _completedCompanies on its third
			// increment.
			if (_runningBatchExtended.RunBatchCompanyTasks[item].Count == updatedNumberOfTaskCompletedForCompany)
			{
				_completedCompanies.Add(item);
			}
		}

		private bool IsTaskIncomplete(RunBatchCompanyTask item)
		{
			return (_completedTasks.Contains(item) == false);
		}
		private bool IsCompanyIncomplete(RunBatchCompany item)
		{
			return (_completedCompanies.Contains(item) == false);
		}

		/// <summary>
		/// Cancel a currently running batch
		/// </summary>
		public void CancelRunningBatch()
		{
			// Needs a run started by ExecuteRunBatchExtended, since it reads the batch held from
			// that call.
			_apiManager.CancelRunningTask();
			_runningBatchExtended.RunBatch.Status = RunBatchStatus.Cancelled;
			_runBatchRepository.UpdateItem(_runningBatchExtended.RunBatch);
		}

		private CompanyChecklist GetCompanyChecklist(int companyID)
		{
			// First checklist found for the company, or null when it has none.
			return _companyChecklistRepository.GetItems().Where(c => c.CompanyID == companyID).FirstOrDefault();
		}

		private ActionType TaskActionType(int companyID, int taskID, ActionType defaultAction = ActionType.RunTask)
		{
			var companyChecklist = GetCompanyChecklist(companyID);
			if (companyChecklist == null)
			{
				return defaultAction;
			}

			// Looks up the checklist's entry for this task; with no checklist or no entry, the
			// task gets the default action, RunTask.
			var checklistTask = _checklistTaskRepository.GetItems().Where(t => t.ChecklistID == companyChecklist.ChecklistID
				&& t.TaskID == taskID).FirstOrDefault();
			if (checklistTask == null)
			{
				return defaultAction;
			}
			// The stored Action value is cast straight to ActionType.
			return (ActionType)checklistTask.Action;
		}

		#endregion
		
	}

}
