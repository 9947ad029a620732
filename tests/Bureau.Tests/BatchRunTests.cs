using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Business.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using DaltaRen.UI.DI;
using Xunit;

namespace Bureau.Tests
{
    /// <summary>
    /// A batch run through IBatchProcessor as BureauRunBatchController resolves it: a task that
    /// fails is retried once on the second pass.
    /// </summary>
    public class BatchRunTests : IBatchProgressManager
    {
        private readonly List<string> _progress = new List<string>();

        [Fact]
        public async System.Threading.Tasks.Task BatchRunsEachTaskOfEachCompanyThroughThePayrollApi()
        {
            var errors = Container.Get<IErrorWarningService>();
            var processor = Container.Get<IBatchProcessor>(new ConstructorParameterOverride("errorWarningService", errors), new ConstructorParameterOverride("progressManager", this));
            var company = new RunBatchCompany { ID = 1, CompanyID = 2 };
            var batch = new RunBatchExtended { RunBatch = new RunBatch { ID = 8, BatchID = 1 } };
            batch.RunBatchCompanyTasks.Add(company, new List<RunBatchCompanyTask> { new RunBatchCompanyTask { TaskID = 1 }, new RunBatchCompanyTask { TaskID = 3 } });
            Container.Api.Calls.Clear();

            await processor.ExecuteRunBatchExtended(batch, 2024, "M", 3, "C:\\Payroll", "7", CancellationToken.None, "Jane");

            Assert.Equal(new[] { "OpenPayroll C:\\Payroll 7", "OpenCompany 2", "ExecuteTask 1 2024 M 3", "CloseCompany", "OpenCompany 2", "CloseCompany", "ClosePayroll" }, Container.Api.Calls);
            Assert.Equal(2, errors.GetItems().Count(e => e.RunBatchID == 8 && e.IsError && e.Details.StartsWith("Task Print Payslip could not be executed") && e.RaisedBy == "Jane"));
            Assert.Equal(RunBatchStatus.Error, batch.RunBatch.Status);
            Assert.Contains("Tasks 2", _progress);
            Assert.Equal("Task 1", _progress.Last(p => p.StartsWith("Task ")));
        }

        void IBatchProgressManager.SetCurrentCompany(int value) { _progress.Add("Company " + value); }
        void IBatchProgressManager.SetTotalCompany(int value) { _progress.Add("Companies " + value); }
        void IBatchProgressManager.SetCurrentTask(int value) { _progress.Add("Task " + value); }
        void IBatchProgressManager.SetTotalTask(int value) { _progress.Add("Tasks " + value); }
        void IBatchProgressManager.SetWarnings(int value) { }
        void IBatchProgressManager.SetErrors(int value) { }
        void IBatchProgressManager.SetActiveCompanyName(string name) { }
        void IBatchProgressManager.OnTaskComplete() { }
    }
}
