/*
 * Batch service that adds nothing to the inherited CRUD calls; it only binds BaseService to an
 * IBatchRepository.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class BatchService : BaseService<Batch>, IBatchService
    {
        public BatchService(IBatchRepository repository)
            : base(repository)
        { }
    }
}
