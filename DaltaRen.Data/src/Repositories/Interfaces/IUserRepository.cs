namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for User
    /// </summary>
    public interface IUserRepository : IBaseRepository<User>
    {
    }
}
