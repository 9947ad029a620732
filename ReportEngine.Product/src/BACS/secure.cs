using System.Data.OleDb;
using ReportEngine.Common;
using CommonUtilities = ReportEngine.Common.Utilities;
using CommonDataAccess = ReportEngine.Common.Database.DataAccess;
using ReportEngine.Product.ReportClasses.BACS_Payments;
using CommonLogging = ReportEngine.Common.Logging;
using CommonData = ReportEngine.Common.Database.DataAccess;

namespace ReportEngine.Product.ReportClasses.BACS
{
    /// <summary>
    /// Delegates the whole file to the export controller's general writer, using the ObvezoKey
    /// layout and the base file name.
    /// </summary>
    public class secure : AbstractBACSSchedule
    {
        #region Standard and Custom Methods ...
        private int _ReportId;

        public secure(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options,
            int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
            // The report ID given here is kept but not read, because ReportId always returns 331.
            _ReportId = reportId;
        }
        public secure(CommonUtilities.ReportPrerequisites preRequisites, 
            CommonUtilities.ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        /// <summary>
        /// Returns the reportid for this class
        /// </summary>
        public override int ReportId
        {
            get
            {
                return 331;
            }
        }
        /// <summary>
        /// Create the secure payments Bacs export
        /// </summary>
        /// <returns>True if the file was written successfully</returns>
        public override bool CreateBACSExport(string reportName = null)
        {
            CommonUtilities.ExportController exportController = 
                new CommonUtilities.ExportController();
            try
            {
                bool retVal;
                retVal = exportController.ExportGeneralBACSOut(this, ReportId,
                    BACSExportSQLWithOrder, ObvezoKey, ExportFileName);
                // Progress is reported only when the export returns, not when it throws.
                base.ReportPercentageCompleted(110);
                return retVal;
            }
            catch
            {
                throw;
            }
            finally
            {
                exportController = null;
            }
        }
        #endregion
    }
}
