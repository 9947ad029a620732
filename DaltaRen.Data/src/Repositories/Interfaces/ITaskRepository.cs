namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for Task
    /// </summary>
    public interface ITaskRepository : IBaseRepository<Task>
    {
    }
}
