namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for TaskLogTask
    /// </summary>
    public interface ITaskLogRepository : IBaseRepository<TaskLogTask>
    {
    }
}
