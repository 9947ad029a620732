namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for Task
    /// </summary>
    public interface ITaskService : IBaseService<Task>
    {
    }
}
