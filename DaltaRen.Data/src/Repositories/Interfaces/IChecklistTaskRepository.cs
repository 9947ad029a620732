namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for ChecklistTask
    /// </summary>
    public interface IChecklistTaskRepository : IBaseRepository<ChecklistTask>
    {
    }
}
