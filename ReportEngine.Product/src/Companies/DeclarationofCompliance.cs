/*
 * Produces the Declaration of Compliance report for a company. The constructor copies ten values
 * from the caller's dynamic parameters into private fields. PopulateReportParameters passes those
 * values to the local report as string parameters. SqlStatements supplies one SQL Server dataset
 * of company and pension fund details. The counts, mode and dates on the report therefore come
 * from the options supplied at construction, not from the query. The query provides names,
 * addresses and reference numbers.
 */
using Microsoft.Reporting.WinForms;
using ReportEngine.Common;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class DeclarationofCompliance : AbstractCompany
    {
        /// <summary>
        /// Each Get call names a parameter and passes a fallback value (0, false or an empty
        /// string) as its second argument. When DynamicParameters is null, the whole block is
        /// skipped and the fields keep their initializer values, which are the same defaults.
        /// </summary>
        public DeclarationofCompliance(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            try
            {
                if (options.DynamicParameters != null)
                {
                    _LastDayOfPostponement = options.DynamicParameters.GetParamValueString("LastDayOfPostponement", "");
                    _WorkersAtStaging = options.DynamicParameters.GetParamValueInteger("WorkersAtStaging", 0);
                    _EligibleJobHolders = options.DynamicParameters.GetParamValueInteger("EligibleJobHolders", 0);
                    _Transitional = options.DynamicParameters.GetParamValueInteger("Transitional", 0);
                    _Others = options.DynamicParameters.GetParamValueInteger("Others", 0);
                    _InQualifyingScheme = options.DynamicParameters.GetParamValueInteger("InQualifyingScheme", 0);
                    _ReEnrolmentMode = options.DynamicParameters.GetParamValueBool("ReEnrolmentMode", false);
                    _EligibleReEnrolled = options.DynamicParameters.GetParamValueInteger("EligibleReEnrolled", 0);
                    _QualifyingReEnrolled = options.DynamicParameters.GetParamValueInteger("QualifyingReEnrolled", 0);
                    _ReEnrolmentDate = options.DynamicParameters.GetParamValueString("ReEnrolmentDate", "");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Field initializers run before the base constructor and before the constructor body, so
        /// these defaults never overwrite the values the constructor assigns.
        /// </summary>
        private int _WorkersAtStaging = 0;
        private int _EligibleJobHolders = 0;
        private int _Transitional = 0;
        private int _Others = 0;
        private int _InQualifyingScheme = 0;
        private bool _ReEnrolmentMode = false;
        private int _EligibleReEnrolled = 0;
        private int _QualifyingReEnrolled = 0;
        private string _LastDayOfPostponement = "";
        private string _ReEnrolmentDate = "";

        /// <summary>
        /// Gets the description of the report.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return "Declaration of Compliance";
            }
        }

        /// <summary>
        /// Gets the type of the report.
        /// </summary>
        public override ReportType Type
        {
            get { return ReportType.ConnectedReport; }
        }

        /// <summary>
        /// Gets the report ID.
        /// </summary>
        public override int ReportId
        {
            get { return 781; }
        }

        /// <summary>
        /// Populates the report parameters.
        /// </summary>
        /// <param name="report">The report.</param>
        public override void PopulateReportParameters(Microsoft.Reporting.WinForms.LocalReport report)
        {
            // Every value is sent as text under a name that must match a parameter declared by the
            // report definition, or SetParameters rejects it.
            ReportParameter workersAtStaging =
                new ReportParameter("WorkersAtStaging", _WorkersAtStaging.ToString());

            ReportParameter eligibleJobHolders =
                new ReportParameter("EligibleJobHolders", _EligibleJobHolders.ToString());

            ReportParameter transitional =
                new ReportParameter("Transitional", _Transitional.ToString());

            ReportParameter others =
                new ReportParameter("Others", _Others.ToString());

            ReportParameter inQualifyingScheme =
                new ReportParameter("InQualifyingScheme", _InQualifyingScheme.ToString());

            ReportParameter qualifyingReEnrolled =
                new ReportParameter("QualifyingReEnrolled", _QualifyingReEnrolled.ToString());

            // bool.ToString yields "True" or "False", so the report receives the mode as one of
            // those two strings.
            ReportParameter reEnrolmentMode =
                new ReportParameter("ReEnrolmentMode", _ReEnrolmentMode.ToString());

            ReportParameter lastDayOfPostponement =
                new ReportParameter("LastDayOfPostponement", _LastDayOfPostponement.ToString());

            ReportParameter eligibleReEnrolled =
                new ReportParameter("EligibleReEnrolled", _EligibleReEnrolled.ToString());

            ReportParameter reEnrolmentDate =
                new ReportParameter("ReEnrolmentDate", _ReEnrolmentDate.ToString());

            // All ten parameters are set in a single call, and the report matches them by name
            // rather than by their position in the array.
            report.SetParameters(new ReportParameter[] { 
                workersAtStaging,
                eligibleJobHolders,
                transitional,
                others,
                inQualifyingScheme,
                qualifyingReEnrolled,
                reEnrolmentMode,
                lastDayOfPostponement,
                eligibleReEnrolled,
                reEnrolmentDate
            });
        }

        /// <summary>
        /// Gets the SQL statements.
        /// </summary>
        /// <value>The SQL statements.</value>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // A new list is built on every read, holding a single SQL Server statement whose
                // rows fill DeclarationOfComplianceDataSet.
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.sqlServer, "DeclarationOfComplianceDataSet", 
                    DeclarationOfComplianceSQL)
                };
            }
        }

        /// <summary>
        /// Gets the declaration of compliance SQL.
        /// </summary>
        /// <value>The declaration of compliance SQL.</value>
        public virtual string DeclarationOfComplianceSQL
        {
            get
            {
                // The LEFT OUTER JOIN keeps a company row even when its FundNo matches no pension
                // fund, in which case the fund columns come back null. Both tables have NAME and
                // NestEmpRefNum columns, so the fund name and the company reference are aliased to
                // keep the two apart in the dataset. ReEnrolmentDate is read from the company here
                // and is also passed separately as a report parameter.
                return
                    " SELECT " +
                        "Company.NAME " +
                       ",Company.PCName " +
                       ",Company.PCAddress1 " +
                       ",Company.PCAddress2 " +
                       ",Company.PCAddress3 " +
                       ",Company.PCAddress4 " +
                       ",Company.PCPostcode " +
                       ",Company.PCTelephone " +
                       ",Company.IROSID " +
                       ",Company.PCEmail " +
                       ",Company.TaxDistrictNo " +
                       ",Company.TaxEmployerRef " +
                       ",PensionFunds.NAME AS PensionFundName " +
                       ",PensionFunds.SchemeRef " +
                       ",PensionFunds.Address1 " +
                       ",PensionFunds.Address2 " +
                       ",PensionFunds.Address3 " +
                       ",PensionFunds.Address4 " +
                       ",PensionFunds.Postcode " +
                       ",PensionFunds.ProviderID " +
                       ",PensionFunds.NestEmpRefNum " +
                       ",Company.NestEmpRefNum AS CompanyNestEmpRefNum " +
                       ",Company.ReEnrolmentDate " +
                   " FROM (" +
                       " Company Company LEFT OUTER JOIN PensionFunds PensionFunds ON Company.FundNo = PensionFunds.FundNo " +
                   " ) ";
            }
        }
    }
}
