/*
 * Defines report 759, which has the same shape as CompanyDetails but with nine datasets. It leaves
 * out the archived-company and month-end data and reads licensee rows from the PEGLICENSE source
 * instead of LICENSE. The remaining queries are copies of the CompanyDetails ones and read from
 * REPO. The company number goes to the report as the CompanyId parameter.
 */
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class CompanyDetailsPeg : AbstractCompany
    {
 
        public CompanyDetailsPeg(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population

        public override string ReportDescription => "Company Details Peg";
        public override ReportType Type => ReportType.MontlyAccounting;
        public override int ReportId => 759; 
        /// <summary>
        /// Only the licensee statement uses DBType.PEGLICENSE. Every other statement uses REPO.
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
                    new SQLStatement(DBType.PEGLICENSE, "LicenseeDataSet", LicenseeSQL),
                    new SQLStatement(DBType.REPO, "EmployeeExtraDataSet", EmplloyeeExtraInfoSQL),
                    new SQLStatement(DBType.REPO, "CompanySettingsDataSet", CompanySettingsSQL),
                    new SQLStatement(DBType.REPO, "CompanyAdjDataSet", CompanyAdjustmentsSQL)                   
                };
            }
        }

        /// <summary>
        /// Sends the company ID as text under the name CompanyId.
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

        /// <summary>
        /// Sorting by TabNumber and then FieldNumber groups each tab's fields together in field
        /// order.
        /// </summary>
        public virtual string EmplloyeeExtraInfoSQL => "  SELECT FieldNumber, TabNumber, TypeCode, Caption " +
                                       " FROM EmployeeExtraSetup " +
                                       " ORDER BY TabNumber, FieldNumber ";
       
                                       
        /// <summary>
        /// The LEFT OUTER JOIN on sort code keeps company bank accounts that have no matching Banks
        /// row, with null bank details. Rows are ordered by CompanyBankNo.
        /// </summary>
        public virtual string CompanyBanksSQL => " SELECT CompanyBanks.AccountName, CompanyBanks.AccountNo, CompanyBanks.BankSortCode, CompanyBanks.BACSNo, CompanyBanks.BACSRef, CompanyBanks.BankSpare1, CompanyBanks.BankSpare2, "
                                                 +
                                                 " Banks.Branch, Banks.Name, Banks.Address1, Banks.Address2, Banks.Address3, Banks.Address4, Banks.Address5, CompanyBanks.CompanyBankNo "
                                                 +
                                                 " FROM (CompanyBanks CompanyBanks LEFT OUTER JOIN " +
                                                 " Banks Banks ON CompanyBanks.BankSortCode = Banks.SortCode) " +
                                                 " ORDER BY CompanyBanks.CompanyBankNo ";

        /// <summary>
        /// Returns every contact with address, postcode, phone and email. No order is set.
        /// </summary>
        public virtual string ContactsSQL =>
            "SELECT Name, AddressLine1, AddressLine2, AddressLine3, AddressLine4, PostCode, PhoneNo, Email FROM " +
            "Contacts";

        /// <summary>
        /// A rate whose NarrativeNo matches no narrative ID is still returned, with a null
        /// Narrative.
        /// </summary>
        public virtual string HourRatesSQL => " SELECT CompanyRates.RateNo, CompanyRateFactorNarratives.Narrative, CompanyRates.DefaultValue, CompanyRates.IsFixed " +
                                " FROM (CompanyRates LEFT OUTER JOIN CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID) ";

        /// <summary>
        /// A factor whose NarrativeNo matches no narrative ID is still returned, with a null
        /// Narrative.
        /// </summary>
        public virtual string OvertimeSQL =>
            " SELECT CompanyFactors.FactorNo, CompanyFactors.FactorValue, CompanyRateFactorNarratives.Narrative " +
            " FROM (CompanyFactors CompanyFactors LEFT OUTER JOIN CompanyRateFactorNarratives CompanyRateFactorNarratives ON CompanyFactors.NarrativeNo = CompanyRateFactorNarratives.ID) ";

        #endregion
    }
}
