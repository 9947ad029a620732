namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for Client
    /// </summary>
    public interface IClientListRepository : IBaseRepository<Client>
    {
    }
}
