/*
 * A concrete quick report whose description and publish file name come from an optional
 * "reportName" dynamic parameter. It falls back to "QuickReport" when that parameter is missing or
 * blank, and its report id is 817.
 */
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.QuickReports
{
    public class QuickReport : AbstractQuickReport
    {
        #region resources and related public properties
        /// <summary>
        /// Stays null when the options carry no dynamic parameters; otherwise it holds the value
        /// read with an empty default.
        /// </summary>
        public string _reportName;
        #endregion //resources and related public properties

        #region constructors and public overriden properties
        public QuickReport(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _reportName = options.DynamicParameters.GetParamValueString("reportName", "");
            }
        }
        #endregion //constructors and public overriden properties

        #region overrides
        public override string ReportDescription
        {
            get
            {
                // Blank or whitespace names count as missing, so both overrides return
                // "QuickReport" in that case.
                if (!string.IsNullOrWhiteSpace( _reportName))
                {
                    return _reportName;                
                }
                return "QuickReport"; 
            }
        }
        public override string PublishFileNameCustomisation
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_reportName))
                {
                    return _reportName;
                }
                return "QuickReport";
            }
        }
        public override int ReportId
        {
            get
            {
                return 817;
            }
        }
        #endregion //overrides
    }
}
