/*
 * Adds to the HMRCMessageAudit service a query returning entries between two dates, with a
 * FilterType string as a third argument.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Business.Services.Base;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Services.Interfaces
{
    public interface IHMRCMessageService : IBaseService<HMRCMessageAudit>
    {
        IEnumerable<HMRCMessageAudit> GetHMRCMessages(DateTime p_StartDate, DateTime p_EndDate, string FilterType);
    }
}
