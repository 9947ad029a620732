/*
 * Adds to the common ClientAudit service a query returning ClientAudit entries between a start
 * date and an end date.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
    public interface IClientAuditService : IBaseService<ClientAudit>
    {
        IEnumerable<ClientAudit> GetClientAudit(DateTime startDate, DateTime endDate);
    }
}
