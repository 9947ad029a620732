namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for VarianceTemplate
    /// </summary>
    public interface IVarianceTemplateService : IBaseService<VarianceTemplate>
    {
    }
}
