namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for TaskType
    /// </summary>
    public interface ITaskTypeRepository : IBaseRepository<TaskType>
    {
    }
}
