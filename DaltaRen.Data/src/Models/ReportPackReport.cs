/*
 * Holds one report's settings within a report pack and turns them into parallel column-name and
 * value arrays for storage. ToFieldArray and ToValueArray list the same columns in the same order,
 * with ID first only when requested, so position i of one names the value at position i of the
 * other. The two enums are stored as their integer values, and a non-empty password is encrypted
 * on the way out. Clone copies every property, including IsDirty, into a new instance built by the
 * parameterless constructor.
 */
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Models.Enums;


namespace DaltaRen.Data.Models
{
    public class ReportPackReport : BaseModel, System.ICloneable
    {
        /// <summary>
        /// Chains to the full constructor with zero IDs and empty strings, so a new instance never
        /// has a null Name, ReportType or BACSOutputFolder.
        /// </summary>
        public ReportPackReport()
            : this(0, 0, "", "", "")
        { }

        /// <summary>
        /// Besides the five given values, every output flag starts false, sorting is by code,
        /// detail is per employee, PrinterName and ReportPassword are empty and one copy is
        /// printed. IsDirty, IsRTIReport and UseMyePayWindow keep their false default.
        /// </summary>
        public ReportPackReport(int reportID, int reportPackID, string reportName, string reportType, string bacsFolder)
        {
            ReportID = reportID;
            ReportPackID = reportPackID;
            Name = reportName;
            ReportType = reportType;
            PrinterName = "";
            BACSOutputFolder = bacsFolder;
            SortBy = ReportOrderBy.Code;
            DetailLevel = ReportDetailLevel.Employee;
            OutputToPrinter = false;
            OutputToPDF = false;
            OutputToExcel = false;
            OutputToExcelDataOnly = false;
            OutputToWord = false;
            UseOpenPayslips = false;
            UseOpenSpace = false;
            ReportPassword = "";
            NumberOfCopies = 1;
        }
        public int ReportID { get; set; }
        public int ReportPackID { get; set; }
        public string  Name { get; set; }
        public string ReportType { get; set; }
        public ReportOrderBy SortBy { get; set; }
        public ReportDetailLevel DetailLevel { get; set; }
        public bool OutputToPrinter { get; set; }
        public bool OutputToPDF { get; set; }
        public bool OutputToExcel { get; set; }
        public bool OutputToExcelDataOnly { get; set; }
        public bool OutputToWord { get; set; }
        public string ReportPassword { get; set; }
        public int NumberOfCopies { get; set; }
        public string PrinterName { get; set; }
        public string BACSOutputFolder { get; set; }
        public bool UseOpenPayslips { get; set; }
        public bool UseOpenSpace { get; set; }
        /// <summary>
        /// IsDirty appears in neither array, so it lives only in memory and is carried over only by
        /// Clone.
        /// </summary>
        public bool IsDirty { get; set; }
        public bool IsRTIReport { get; set; }
        public bool UseMyePayWindow { get; set; }

        /// <summary>
        /// There are nineteen columns without ID and twenty with it. Adding a property means adding
        /// its name here and its value at the same index in ToValueArray, in both branches.
        /// </summary>
        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "ReportID", "ReportPackID", "Name", "ReportType", "SortBy", "DetailLevel", "OutputToPrinter", 
                    "OutputToPDF", "OutputToExcel", "OutputToExcelDataOnly", "OutputToWord", "ReportPassword", "NumberOfCopies", "PrinterName", 
                    "BACSOutputFolder", "UseOpenPayslips", "UseOpenSpace", "IsRTIReport", "UseMyePayWindow" };
            else
                return new string[] { "ReportID", "ReportPackID", "Name", "ReportType", "SortBy", "DetailLevel", "OutputToPrinter", 
                    "OutputToPDF", "OutputToExcel", "OutputToExcelDataOnly", "OutputToWord", "ReportPassword", "NumberOfCopies", "PrinterName",
                    "BACSOutputFolder", "UseOpenPayslips", "UseOpenSpace", "IsRTIReport", "UseMyePayWindow" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            // Works on a local copy so the property itself keeps the plain text and only the array
            // gets the encrypted form.
            string reportPassword = ReportPassword;

            // Null or empty passwords are written unchanged, so an empty password stays empty in
            // storage. The same CryptKey is passed for both key arguments.
            if (!string.IsNullOrEmpty(reportPassword))
                reportPassword = Encryption.SimpleEncrypt(ReportPassword, Encryption.CryptKey, Encryption.CryptKey, null);

            // SortBy and DetailLevel are cast to int so the array holds plain integers rather than
            // enum values.
            if (IncludeID)
                return new object[] { ID, ReportID, ReportPackID, Name, ReportType, (int)SortBy, (int)DetailLevel, OutputToPrinter, 
                    OutputToPDF, OutputToExcel, OutputToExcelDataOnly, OutputToWord, reportPassword, NumberOfCopies, PrinterName, BACSOutputFolder,
                    UseOpenPayslips, UseOpenSpace, IsRTIReport, UseMyePayWindow };
            else
                return new object[] { ReportID, ReportPackID, Name, ReportType, (int)SortBy, (int)DetailLevel, OutputToPrinter, 
                    OutputToPDF, OutputToExcel, OutputToExcelDataOnly, OutputToWord, reportPassword, NumberOfCopies, PrinterName, BACSOutputFolder,
                    UseOpenPayslips, UseOpenSpace, IsRTIReport, UseMyePayWindow };
        }


        public object Clone()
        {
            // The initializer overwrites every default set by the parameterless constructor.
            // ReportPassword is copied as plain text, not in its encrypted form.
            ReportPackReport newReportPackReport = new ReportPackReport()
            {
                BACSOutputFolder = this.BACSOutputFolder,
                DetailLevel = this.DetailLevel,
                ID = this.ID,
                IsDirty = this.IsDirty,
                IsRTIReport = this.IsRTIReport,
                Name = this.Name,
                NumberOfCopies = this.NumberOfCopies,
                OutputToExcel = this.OutputToExcel,
                OutputToExcelDataOnly = this.OutputToExcelDataOnly,
                OutputToPDF = this.OutputToPDF,
                OutputToPrinter = this.OutputToPrinter,
                OutputToWord = this.OutputToWord,
                PrinterName = this.PrinterName,
                ReportID = this.ReportID,
                ReportPackID = this.ReportPackID,
                ReportPassword = this.ReportPassword,
                ReportType = this.ReportType,
                SortBy = this.SortBy,
                UseOpenPayslips = this.UseOpenPayslips,
                UseOpenSpace = this.UseOpenSpace,
                UseMyePayWindow = this.UseMyePayWindow
            };
            return newReportPackReport;
        }
    }
}
