namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for Checklist
    /// </summary>
    public interface IChecklistService : IBaseService<Checklist>
    {
    }
}
