/*
 * BatchTask service that stores the constructor's repository twice: once in the base as the
 * generic interface, and once here as IBatchTaskRepository. The typed copy lets it forward
 * GetItemsWithBatchID unchanged without a cast.
 */
using System.Collections.Generic;

using DaltaRen.Data.Models;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Business.Services.Interfaces;

namespace DaltaRen.Business.Services
{
    public class BatchTaskService : BaseService<BatchTask>, IBatchTaskService
    {
        private readonly IBatchTaskRepository _batchTaskRepository;

        public BatchTaskService(IBatchTaskRepository repository)
            : base(repository)
        {
            _batchTaskRepository = repository;
        }

        public IEnumerable<BatchTask> GetItemsWithBatchID(int batchID)
        {
            return _batchTaskRepository.GetItemsWithBatchID(batchID);
        }
    }
}
