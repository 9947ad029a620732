namespace DaltaRen.Data.Repositories.Interfaces
{
    using DaltaRen.Data.Models;
    using DaltaRen.Data.Repositories.Base;

    /// <summary>
    /// Repository for ReportRecordFromPayroll
    /// </summary>
    public interface IReportRecordFromPayrollRepository : IBaseRepository<ReportRecordFromPayroll>
    {
    }
}
