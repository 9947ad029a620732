namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for VarianceTemplate
    /// </summary>
    public interface IVarianceTemplateRepository : IBaseRepository<VarianceTemplate>
    {
    }
}
