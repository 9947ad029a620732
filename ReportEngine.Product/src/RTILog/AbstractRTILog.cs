using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.RTILog
{
    /// <summary>
    /// This class should serve as a base for all RTILog reports.
    /// </summary>
    public abstract class AbstractRTILog : AbstractReport
    {
        #region resources and related public properties
        #endregion //resources and related public properties
     
        #region constructors and public overriden properties
        /// <summary>
        /// Constructor. Takes the preRequisites, options and operatorId and creates the report. 
        /// </summary>
        /// <param name="preRequisites">Contains the Currency format, the company name, the absence sicknesslog name, master path.
        /// It also has the touchscreen and network flags, the full path for the operator signature and totals and departments flag.</param>
        /// <param name="options">Contains the session report settings, but the ones that require an ID.
        /// It has the page break property and the selected department and cost centre.</param>
        /// <param name="operatorId">The logged in operators Id</param>
        public AbstractRTILog(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion //constructors and public overriden properties
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                List<SQLStatement> SQLs = new List<SQLStatement>();
                SQLs.Add(new SQLStatement(DBType.Master, "MainDataSet", CompanySQL));
                return SQLs;
            }
        }
 
        public override string PublishFilePrefix
        {
            get
            {
                return Options.TaxYear.ToString();
            }
        }

        /// <summary>
        /// Gets the type of the report
        /// </summary>
        public override ReportType Type
        {
            get
            {
                return ReportType.RTILog;
            }
        }

        /// <summary>
        /// Gets the default description of the report. 
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return ReportDescriptionOverride;
            }
        }

        /// <summary>
        /// Sets Company SQL string
        /// </summary>
        public virtual string CompanySQL
        {
            get { return "SELECT Name, CompanyNo FROM Company "; }
        }

        public virtual string RTIAuditSQL
        {
            get { return " SELECT CorrelationID, UserFullName, SubmissionDate, SubmissionType, SubmissionStatus, Period, PayrollMonth, IsFinal, EmployeeCode, EmployeeName, "
                    + " NoEmployeesPaidInPeriod, Tax, TotalEmployersNI, TotalEmployeesNI, TotalStudentLoan, EntryType " 
                    + " FROM RTIAudit "; }
        }

        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }
    }
}
