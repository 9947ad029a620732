/*
 * Defines report 901, which collects company-wide setup from the REPO database in eight datasets:
 * the company record, bank accounts, contacts, pay rates, overtime factors, extra employee field
 * setup, settings and pay/deduction items. Unlike CompanyDetails, every selected column is renamed
 * with an underscore alias such as Company_Name, Bank_Branch or Pay_Ded_Upper_Limit. These aliases
 * give each dataset field names with its own prefix. The class overrides the base CompanySQL and
 * CompanyAdjustmentsSQL and adds virtual queries that subclasses can replace one at a time.
 */
using System.Collections.Generic;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class BaseAdvancedCompany : AbstractCompany
    {
        public BaseAdvancedCompany(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        #region Population
        public override string ReportDescription => "Advanced Company";
        public override ReportType Type => ReportType.MontlyAccounting;
        public override int ReportId => 901;        
        /// <summary>
        /// An expression-bodied property, so a fresh list of all eight REPO statements is built
        /// each time it is read.
        /// </summary>
        public override List<SQLStatement> SqlStatements => new List<SQLStatement>
        {
            new SQLStatement(DBType.REPO, "CompanyDataSet", CompanySQL),
            new SQLStatement(DBType.REPO, "CompanyBanksDataSet", CompanyBanksSQL),
            new SQLStatement(DBType.REPO, "ContactsDataSet", ContactsSQL),
            new SQLStatement(DBType.REPO, "HourRatesDataSet", HourRatesSQL),
            new SQLStatement(DBType.REPO, "OvertimeFactorsDataSet", OvertimeSQL),
            new SQLStatement(DBType.REPO, "EmployeeExtraDataSet", EmplloyeeExtraInfoSQL),
            new SQLStatement(DBType.REPO, "CompanySettingsDataSet", CompanySettingsSQL),
            new SQLStatement(DBType.REPO, "CompanyAdjDataSet", CompanyAdjustmentsSQL)
        };
        #endregion

        
        #region SQLStatements
        
        public virtual string LicenseeSql => "SELECT        LicenceCode AS Licence_Code, UserFullName AS User_Full_NameFROM            Licensee";

        /// <summary>
        /// The Company table is aliased to its own name. ORDER BY CompanyNo returns the rows in
        /// company number order when there is more than one.
        /// </summary>
        public override string CompanySQL => "SELECT        CompanyNo AS Company_No, Name AS Company_Name, Address1 AS Company_Address_1, Address2 AS Company_Address_2, Address3 AS Company_Address_3, " +
                                    " Address4 AS Company_Address_4, Address5 AS Company_Address_5, FileLocation AS Directory_for_Data, PreferencesString AS Preferences_String, " +
                                    " ReportOptionsString AS Report_Options_String, TaxDistrictName AS Tax_District_Name, TaxAccountNumber AS Tax_Account_No, " +
                                    " CurrentTaxYear AS Current_Tax_Year, TaxDistrictNo AS Tax_District_No, TaxEmployerRef AS Tax_Employer_Ref, DSSFloppyDrive AS DSS_Floppy_Drive, " +
                                    " DSSECONCode AS DSS_ECON_No, DSSPermit AS DSS_Permit, PartPayMethod AS Part_Pay_Methods, PartPayDayStart AS First_Day_Part_Pay_Period_Starts, " +
                                    " PartPayPeriod AS Part_Payment_Period_Current_Previous, CMSRef AS CMS_Emp_Ref, AnnualScheme AS Annual_Scheme FROM            Company Company ORDER BY CompanyNo";        

        /// <summary>
        /// Selects each pay/deduction item with its category, type, default, calculation basis,
        /// flags and upper and lower limits. There is no ORDER BY, so the database decides the row
        /// order.
        /// </summary>
        public override string CompanyAdjustmentsSQL => "SELECT        AdjustmentNo AS Pay_Ded_Number, Description AS Pay_Ded_Description, Category AS Pay_Ded_Category, Type AS Pay_Ded_Type, " +
                                               " DefaultValue AS Pay_Ded_Default_Value, CalculationBasis AS Pay_Ded_Calculation_Basis, ReportGroup AS Pay_Ded_Report_Group, " +
                                               " ClearDown AS Pay_Ded_Clear_to_date_totals, RangeSetting AS Pay_Ded_Range_Check, HideFromPayslip AS Pay_Ded_Display_Item_Only, " +
                                               " Pension AS Pay_Ded_Pension, BenefitInKind AS Pay_Ded_Benefit_in_Kind, CSA AS Pay_Ded_DEO_CSA, CSA60PEP AS Pay_Ded_DEO_CSA_60_Percent_PEP, " +
                                               " HiLimit AS Pay_Ded_Upper_Limit, LoLimit AS Pay_Ded_Lower_Limit FROM            CompanyAdjustments";
        
       
        /// <summary>
        /// The square brackets quote Value and the aliases as identifiers. The result is name/value
        /// pairs, one per settings row.
        /// </summary>
        public virtual string CompanySettingsSQL => "SELECT        Name AS [Setting_Name], [Value] AS [Setting_Value]  FROM            Settings";
        /// <summary>
        /// Sorting by TabNumber and then FieldNumber keeps each tab's fields together and in field
        /// order.
        /// </summary>
        public virtual string EmplloyeeExtraInfoSQL => " SELECT        FieldNumber AS Employee_Extra_Field_Number, TabNumber AS Employee_Extra_Tab_Number, TypeCode AS Employee_Extra_Type_Code,  " +
                                       " Caption AS Employee_Extra_Caption  " +
                                       " FROM            EmployeeExtraSetup  " +
                                       " ORDER BY TabNumber, FieldNumber";    

        /// <summary>
        /// The LEFT OUTER JOIN on sort code keeps every company bank account. When a sort code has
        /// no row in Banks, the Bank_* columns come back null. Rows are ordered by CompanyBankNo.
        /// </summary>
        public virtual string CompanyBanksSQL => "SELECT        CompanyBanks.AccountName AS Company_Account_Name, CompanyBanks.AccountNo AS Company_Account_No,  " +
                                 " CompanyBanks.BankSortCode AS Company_Bank_Sort_Code, CompanyBanks.BACSNo AS Company_BACS_No, CompanyBanks.BACSRef AS Company_BACS_Ref,  " +
                                 " CompanyBanks.BankSpare1 AS Company_Bank_Ref_1, CompanyBanks.BankSpare2 AS Company_Bank_Ref_2, Banks.Branch AS Bank_Branch,  " +
                                 " Banks.Name AS Bank_Name, Banks.Address1 AS Bank_Address_1, Banks.Address2 AS Bank_Address_2, Banks.Address3 AS Bank_Address_3,  " +
                                 " Banks.Address4 AS Bank_Address_4, Banks.Address5 AS Bank_Address_5, CompanyBanks.CompanyBankNo AS Company_Bank_No FROM           " +
                                 " (CompanyBanks CompanyBanks LEFT OUTER JOIN Banks Banks ON CompanyBanks.BankSortCode = Banks.SortCode) ORDER BY CompanyBanks.CompanyBankNo";              

        /// <summary>
        /// Returns every contact with address, postcode, phone and email. No order is set.
        /// </summary>
        public virtual string ContactsSQL => "SELECT        Name AS Contact_Name, AddressLine1 AS Contact_Address_1, AddressLine2 AS Contact_Address_2, AddressLine3 AS Contact_Address_3,  " +
                                 " AddressLine4 AS Contact_Address_4, PostCode AS Contact_Postcode, PhoneNo AS Contact_Telephone_No, Email AS Contact_Email " +
                                 " FROM            Contacts";

        /// <summary>
        /// The LEFT OUTER JOIN keeps every company rate. When its NarrativeNo matches no narrative
        /// ID, the narrative column comes back null.
        /// </summary>
        public virtual string HourRatesSQL => " SELECT        CompanyRates.RateNo AS Company_Pay_Rate_No, CompanyRateFactorNarratives.Narrative AS Company_Overtime_Factor_Narrative, " +
                                   " CompanyRates.DefaultValue AS Company_Pay_Rate_Default_Value, CompanyRates.IsFixed AS Company_Pay_Rate_Default_Fixed_Value " +
                                   " FROM            (CompanyRates LEFT OUTER JOIN " +
                                   " CompanyRateFactorNarratives ON CompanyRates.NarrativeNo = CompanyRateFactorNarratives.ID)";

        /// <summary>
        /// Same join as the rate query but over CompanyFactors, so a factor without a matching
        /// narrative keeps a null narrative.
        /// </summary>
        public virtual string OvertimeSQL => " SELECT        CompanyFactors.FactorNo AS Company_Overtime_Factor_No, CompanyFactors.FactorValue AS Company_Overtime_Factor_Value, " +
                                 " CompanyRateFactorNarratives.Narrative AS Company_Overtime_Factor_Narrative FROM            (CompanyFactors CompanyFactors LEFT OUTER " +
                                 " JOIN CompanyRateFactorNarratives CompanyRateFactorNarratives ON CompanyFactors.NarrativeNo = CompanyRateFactorNarratives.ID)";
        /// <summary>
        /// Returns the licensee columns under their stored names, without the underscore aliases
        /// used elsewhere in this class.
        /// </summary>
        public virtual string LicenseeSQL => "SELECT LicenceCode, UserFullName FROM Licensee";
        #endregion
    }
}
