namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for User
    /// </summary>
    public interface IUserService : IBaseService<User>
    {
    }
}
