/*
 * Gives User records the base CRUD operations of BaseService, with no further methods.
 */
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using DaltaRen.Data.Repositories;
using DaltaRen.Business.Services.Base;

namespace DaltaRen.Business.Services
{
    public class UserService : BaseService<User>, IUserService
    {

        public UserService(IUserRepository repository) : base(repository) { }
    }
}
