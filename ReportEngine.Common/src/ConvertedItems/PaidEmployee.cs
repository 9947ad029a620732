/*
 * Pairs an employee number with a payrun period number. The parameterless constructor leaves both
 * at zero, and the other constructor takes both from its arguments.
 */
using System.Data.OleDb;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Database;
using ReportEngine.Common.Logging;

namespace ReportEngine.Common.ConvertedItems
{
    public class PaidEmployee
    {
        public int EmployeeNo { get; set; }
        public int PayrunPeriodNo { get; set; }

        public PaidEmployee()
        {
            EmployeeNo = 0;
            PayrunPeriodNo = 0;
        }

        public PaidEmployee(int employeeNo,int payrunPeriodNo)
        {
            EmployeeNo = employeeNo;
            PayrunPeriodNo = payrunPeriodNo;
        }
    }
}
