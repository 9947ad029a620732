/*
 * ConfigAudit service that adds a date-range query. The query casts the base repository back to
 * IConfigAuditRepository and passes both dates through unchanged.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Repositories.Interfaces;

namespace DaltaRen.Business.Services
{
    public class ConfigAuditService : BaseService<ConfigAudit>, IConfigAuditService
    {
        public ConfigAuditService(IConfigAuditRepository repository)
            : base(repository)
        { }

        public IEnumerable<ConfigAudit> GetConfigAudit(DateTime startDate, DateTime endDate)
        {
            // The cast holds because the constructor accepts only an IConfigAuditRepository.
            return ((IConfigAuditRepository)_repository).GetConfigAudit(startDate, endDate);
        }
    }
}
