/*
 * Client service whose only member is the constructor binding an IClientListRepository; listing
 * and lookups all come from BaseService.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ClientListService : BaseService<Client>, IClientListService
    {
        public ClientListService(IClientListRepository repository)
            : base(repository)
        { }

    }
}
