namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for Variance
    /// </summary>
    public interface IVarianceRepository : IBaseRepository<Variance>
    {
    }
}
