namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for VarianceTemplateVariance
    /// </summary>
    public interface IVarianceTemplateVariancesRepository : IBaseRepository<VarianceTemplateVariance>
    {
    }
}
