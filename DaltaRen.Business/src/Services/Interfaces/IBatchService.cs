namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for Batch
    /// </summary>
    public interface IBatchService : IBaseService<Batch>
    {
    }
}
