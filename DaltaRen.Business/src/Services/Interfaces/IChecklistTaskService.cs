namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for ChecklistTask
    /// </summary>
    public interface IChecklistTaskService : IBaseService<ChecklistTask>
    {
    }
}
