namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for Variance
    /// </summary>
    public interface IVarianceService : IBaseService<Variance>
    {
    }
}
