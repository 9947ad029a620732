namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for TaskType
    /// </summary>
    public interface ITaskTypeService : IBaseService<TaskType>
    {
    }
}
