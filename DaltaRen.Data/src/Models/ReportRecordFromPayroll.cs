/*
 * Carries a report record from payroll and writes three of its values under column names that
 * differ from the property names: ReportType goes to Type, ReportName to Description and IsRTI to
 * AddReportToBureau.
 */
using DaltaRen.Data.Models.Base;


namespace DaltaRen.Data.Models
{
    public class ReportRecordFromPayroll : BaseModel
    {
        public string ReportType { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// isQuickReport and idAdvancedReport are not written by ToValueArray, so they live only in
        /// memory.
        /// </summary>
        public bool isQuickReport { get; set; }
        public bool idAdvancedReport { get; set; }
        public bool IsRTI { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Type", "Description", "AddReportToBureau" };
            else
                return new string[] { "Type", "Description", "AddReportToBureau" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, ReportType, ReportName, IsRTI };
            else
                return new object[] { ReportType, ReportName, IsRTI };
        }
    }
}
