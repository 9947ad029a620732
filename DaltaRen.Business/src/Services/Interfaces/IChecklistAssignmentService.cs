namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for GenericAssignment
    /// </summary>
    public interface IChecklistAssignmentService : IBaseService<GenericAssignment>
    {
    }
}
