/*
 * Pairs a RunBatch with a public dictionary, created empty, that maps each RunBatchCompany key to
 * a list of RunBatchCompanyTask items.
 */
using System.Collections.Generic;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Models
{
    public class RunBatchExtended
    {
        public RunBatch RunBatch { get; set; }
        public Dictionary<RunBatchCompany, List<RunBatchCompanyTask>> RunBatchCompanyTasks = new Dictionary<RunBatchCompany, List<RunBatchCompanyTask>>();
    }
}
