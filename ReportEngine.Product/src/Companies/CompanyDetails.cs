/*
 * Defines report 760, a full listing of company setup with eleven datasets. Most come from REPO;
 * the licensee and archived-company data come from the LICENSE source. The month-end returns are
 * limited to the tax year chosen in the options. Columns keep their stored names, unlike the
 * aliased queries in BaseAdvancedCompany. CompanySQL, CompanyAdjustmentsSQL, LicenseeSQL and
 * CompanyArchivedSQL come from the base class, and the company number is sent to the report as the
 * CompanyId parameter.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class CompanyDetails : AbstractCompany
    {
 
        public CompanyDetails(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population

        public override string ReportDescription => "Company Details";
        public override ReportType Type => ReportType.MontlyAccounting;
        public override int ReportId => 760; 
        /// <summary>
        /// Two of the eleven statements use DBType.LICENSE and the rest use REPO. MonthEndSQL reads
        /// Options, so the list reflects the options current at the moment it is read.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                //Select which of the reports statements are relevant for the required report as they are not always included
                return new List<SQLStatement>
                {
                    new SQLStatement(DBType.REPO, "CompanyDataSet", CompanySQL),
                    new SQLStatement(DBType.REPO, "CompanyBanksDataSet", CompanyBanksSQL),
                    new SQLStatement(DBType.REPO, "ContactsDataSet", ContactsSQL),
                    new SQLStatement(DBType.REPO, "HourRatesDataSet", HourRatesSQL),
                    new SQLStatement(DBType.REPO, "OvertimeFactorsDataSet", OvertimeSQL),
                    new SQLStatement(DBType.LICENSE, "LicenseeDataSet", LicenseeSQL),
                    new SQLStatement(DBType.LICENSE, "CompanyArchivedDataSet", CompanyArchivedSQL),
                    new SQLStatement(DBType.REPO, "EmployeeExtraDataSet", EmplloyeeExtraInfoSQL),
                    new SQLStatement(DBType.REPO, "CompanySettingsDataSet", CompanySettingsSQL),
                    new SQLStatement(DBType.REPO, "CompanyAdjDataSet", CompanyAdjustmentsSQL),
                    new SQLStatement(DBType.REPO, "MonthEndDataSet", MonthEndSQL)                   
                };
            }
        }

        /// <summary>
        /// PeriodNo packs year and month into one number. For example, TaxYear 5 and MonthNo 12
        /// give 5 * 1000 + 100 + 12 = 5112, so periods sort by year and then month. Options.TaxYear
        /// is written directly into the SQL text, which keeps only that year's rows.
        /// </summary>
        public virtual string MonthEndSQL =>
            " SELECT TaxYear * 1000 + 100 + MonthNo AS PeriodNo, EmploymentAllowance, ApprenticeshipLevyPaid "
            + " FROM CompanyReturns "
            + " WHERE (TaxYear = " + Options.TaxYear + ") ";

        /// <summary>
        /// The company ID is converted to text because ReportParameter values here are built from
        /// strings.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            var parameter = new ReportParameter("CompanyId", Options.CompanyID.ToString());
            report.SetParameters(parameter);
        }
        #endregion

        #region SQLStatements

        /// <summary>
        /// Returns each setting's name and value with no filter or order.
        /// </summary>
        public virtual string CompanySettingsSQL => "SELECT Name, [Value] FROM Settings";

        public virtual string EmplloyeeExtraInfoSQL => "  SELECT FieldNumber, TabNumber, TypeCode, Caption " +
                                       " FROM EmployeeExtraSetup " +
                                       " ORDER BY TabNumber, FieldNumber ";
              
        /// <summary>
        /// The LEFT OUTER JOIN keeps every company bank account. When a sort code is not found in
        /// Banks, the branch, name and address columns are null. Rows are ordered by CompanyBankNo.
        /// </summary>
        public virtual string CompanyBanksSQL => " SELECT CompanyBanks.AccountName, CompanyBanks.AccountNo, CompanyBanks.BankSortCode, CompanyBanks.BACSNo, CompanyBanks.BACSRef, CompanyBanks.BankSpare1, CompanyBanks.BankSpare2, "
                                                 +
                                                 " Banks.Branch, Banks.Name, Banks.Address1, Banks.Address2, Banks.Address3, Banks.Address4, Banks.Address5, CompanyBanks.CompanyBankNo "
                                                 +
                                                 " FROM (CompanyBanks CompanyBanks LEFT OUTER JOIN " +
                                                 " Banks Banks ON CompanyBanks.BankSortCode = Banks.SortCode) " +
                                                 " ORDER BY CompanyBanks.CompanyBankNo ";

        /// <summary>
        /// Returns every contact row with address, postcode, phone and email. No order is set.
        /// </summary>
        public virtual string ContactsSQL =>
            "SELECT Name, AddressLine1, AddressLine2, AddressLine3, AddressLine4, PostCode, PhoneNo, Email FROM " +
            "Contacts";

        /// <summary>
        /// Pay rates are left-joined to narratives on NarrativeNo, so a rate without a matching
        /// narrative keeps a null Narrative.
        /// </summary>
        public virtual string HourRatesSQL => " SELECT CompanyRates.RateNo, CompanyRateFactorNarratives.Narrative, CompanyRates.DefaultValue, CompanyRates.IsFixed " +
                                " FROM (CompanyRates LEFT OUTER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) ";

        /// <summary>
        /// Overtime factors are joined to the same narrative table in the same way, so an unmatched
        /// factor keeps a null Narrative.
        /// </summary>
        public virtual string OvertimeSQL =>
            " SELECT CompanyFactors.FactorNo, CompanyFactors.FactorValue, CompanyRateFactorNarratives.Narrative " +
            " FROM (CompanyFactors CompanyFactors LEFT OUTER JOIN CompanyRateFactorNarratives CompanyRateFactorNarratives ON CompanyFactors.NarrativeNo = CompanyRateFactorNarratives.ID) ";
        #endregion
    }
}
