namespace DaltaRen.Business.Services.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Business.Services.Base;

    /// <summary>
    /// Service for ReportRecordFromPayroll
    /// </summary>
    public interface IReportRecordFromPayrollService : IBaseService<ReportRecordFromPayroll>
    {
    }
}
