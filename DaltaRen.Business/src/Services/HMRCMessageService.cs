/*
 * HMRCMessageAudit service whose one extra query casts the base repository to
 * IHMRCMessageRepository. It forwards the date range and the FilterType string unchanged, and this
 * class does not interpret FilterType itself.
 */
using DaltaRen.Business.Services.Base;
using DaltaRen.Business.Services.Interfaces;
using DaltaRen.Data.Models;
using DaltaRen.Data.Repositories.Interfaces;
using System;
using System.Collections.Generic;

namespace DaltaRen.Business.Services
{
    public class HMRCMessageService : BaseService<HMRCMessageAudit>, IHMRCMessageService
    {
        public HMRCMessageService(IHMRCMessageRepository repository)
            : base(repository)
        { }

        public IEnumerable<HMRCMessageAudit> GetHMRCMessages(DateTime p_StartDate, DateTime p_EndDate, string FilterType)
        {
            return ((IHMRCMessageRepository)_repository).GetHMRCMessages(p_StartDate, p_EndDate, FilterType);
        }
    }
}
