/*
 * Adds to the common ConfigAudit service a query returning ConfigAudit entries between a start
 * date and an end date.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
    public interface IConfigAuditService : IBaseService<ConfigAudit>
    {
        IEnumerable<ConfigAudit> GetConfigAudit(DateTime startDate, DateTime endDate);
    }
}
