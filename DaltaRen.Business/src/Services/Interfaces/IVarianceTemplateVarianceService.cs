namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for VarianceTemplateVariance
    /// </summary>
    public interface IVarianceTemplateVarianceService : IBaseService<VarianceTemplateVariance>
    {
    }
}
