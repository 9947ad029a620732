namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for RunBatch
    /// </summary>
    public interface IRunBatchRepository : IBaseRepository<RunBatch>
    {
    }
}
