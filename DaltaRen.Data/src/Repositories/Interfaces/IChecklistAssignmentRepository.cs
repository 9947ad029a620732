namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for GenericAssignment
    /// </summary>
    public interface IChecklistAssignmentRepository : IBaseRepository<GenericAssignment>
    {
    }
}
