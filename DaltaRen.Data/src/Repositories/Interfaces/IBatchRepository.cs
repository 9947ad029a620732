namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for Batch
    /// </summary>
    public interface IBatchRepository : IBaseRepository<Batch>
    {
    }
}
