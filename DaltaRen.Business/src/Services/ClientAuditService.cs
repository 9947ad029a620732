/*
 * ClientAudit service that adds one date-range query. The query casts the base repository back to
 * IClientAuditRepository and forwards both dates unchanged.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ClientAuditService : BaseService<ClientAudit>, IClientAuditService
    {
        public ClientAuditService(IClientAuditRepository repository)
            : base(repository)
        { }

        public IEnumerable<ClientAudit> GetClientAudit(DateTime startDate, DateTime endDate)
        {
            // The cast cannot fail, because the constructor only accepts an
            // IClientAuditRepository.
            return ((IClientAuditRepository)_repository).GetClientAudit(startDate, endDate);
        }
    }
}
