namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for Client
    /// </summary>
    public interface IClientListService : IBaseService<Client>
    {
    }
}
