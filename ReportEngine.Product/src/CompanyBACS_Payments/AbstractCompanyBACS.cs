/*
 * Gives the company BACS reports their shared shape. Three statements read the company header and
 * the chosen company bank from the company database, and the payment rows from the REPO database.
 * The bank is picked in the constructor from CompanyBACSOptions and held in _CompanyBankNo, which
 * CompanyBanksSQL and CompanySUNSQL insert into their WHERE clauses. Subclasses must supply the
 * description and CreateBACSExport, and extra pages come from ReportFactory.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.Factories;
using System;
using System.Collections.Generic;
using System.Linq;
using ReportEngine.Common.ReportClasses.Base;
namespace ReportEngine.Product.ReportClasses.CompanyBACS_Payments
{
    /// <summary>
    /// Base class for the company bacs table based reports.
    /// </summary>
    public abstract class AbstractCompanyBACS : AbstractReport
    {
        #region Abstract Property Overrides

        public abstract override string ReportDescription { get; }

        #endregion

        /// <summary>
        /// Abstract, so every concrete BACS report must implement the export. Callers may omit
        /// reportName, which then arrives as null.
        /// </summary>
        public abstract bool CreateBACSExport(string reportName = null);

        /// <summary>
        /// Starts at 1 and keeps that value when no CompanyBACSOptions is given or none of its four
        /// flags is set. As a public field it can change after construction, and the SQL properties
        /// read it on every access.
        /// </summary>
        public int _CompanyBankNo = 1;
        #region Constructor

        public AbstractCompanyBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options,operatorId)
        {
            // This runs inside the base constructor, so an override of SetCompanyBankNo executes
            // before a subclass's constructor body.
            if (options.CompanyBACSOptions != null)
            {
                SetCompanyBankNo(options.CompanyBACSOptions);
            }
        }

        #endregion

        #region Abstract Member Overrides

        /// <summary>
        /// The list is rebuilt on each read, so the bank query picks up the current _CompanyBankNo.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "MainDataSet",CompanySQL),
                               new SQLStatement(DBType.REPO, "CompanyBACSPaymentsDataSet", CompanyBACSPaymentsSQL),
                               new SQLStatement(DBType.CMP, "CompBanksDataSet", CompanyBanksSQL)
                           };
            }
        }

        #region Overridable Properties

        public override ReportType Type
        {
            get { return ReportType.CompanyBacs; }
        }

        /// <summary>
        /// The inner join drops a company bank whose sort code has no Banks row, so an unmatched
        /// bank leaves CompBanksDataSet empty. The number is added as text: 3 gives "... WHERE
        /// CompanyBanks.CompanyBankNo = 3".
        /// </summary>
        public virtual string CompanyBanksSQL
        {
            get
            {
                return " SELECT CompanyBanks.AccountName, CompanyBanks.AccountNo, CompanyBanks.BankSortCode, CompanyBanks.CompanyBankNo, Banks.Name, CompanyBanks.BACSNo, CompanyBanks.BACSRef,CompanyBanks.BankSpare1 " +
                       " FROM (Banks INNER JOIN CompanyBanks ON Banks.SortCode = CompanyBanks.BankSortCode) " +
                       " WHERE CompanyBanks.CompanyBankNo = " + _CompanyBankNo.ToString();
            }
        }

        //This gives us the company information
        public virtual string CompanySQL
        {
            get
            {
                return "SELECT  Name, TaxDistrictName FROM Company";
            }
        }

        // This gives us all of the information from the CompanyBACSPayments Table
        public string CompanyBACSPaymentsSQL
        {
            // Unlike CompanySQL and CompanyBanksSQL this property is not virtual, so subclasses
            // cannot replace the payments query.
            get
            {
                return "SELECT OriginatingSortCode, OriginatingAccountNo, OriginatingAccountName, DestinationSortCode, DestinationAccountNo, DestinationAccountName, DestinationBankName, DestinationBranch, EmployeeCode, BACSRef, Amount FROM CompanyBACSPayments";
            }
        }

        // this give us the sun number for the bacs payments
        public string CompanySUNSQL
        {
            get
            {
                return "SELECT CompanyBanks.BACSNo FROM CompanyBanks WHERE CompanyBanks.CompanyBankNo = " + _CompanyBankNo.ToString();
            }
        }


        #endregion

        #endregion

        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        /// <summary>
        /// In both branches the flags are tested in the same order, HMRC, Pensions, AEOs,
        /// OtherDeductions, and the first one set wins. If none is set, the field is left
        /// unchanged. For example, HMRC false and Pensions true with PensionsCompanyBankNo 4
        /// selects 4, even when AEOs is also true.
        /// </summary>
        public virtual void SetCompanyBankNo(CompanyBACSOptions companyBACSOptions)
        {
            if (companyBACSOptions.IsMultipleExport)
            {
                if (companyBACSOptions.HMRC)
                {
                    _CompanyBankNo = companyBACSOptions.HMRCCompanyBankNo;
                }
                else if (companyBACSOptions.Pensions)
                {
                    _CompanyBankNo = companyBACSOptions.PensionsCompanyBankNo;
                }
                else if (companyBACSOptions.AEOs)
                {
                    _CompanyBankNo = companyBACSOptions.AEOsCompanyBankNo;
                }
                else if (companyBACSOptions.OtherDeductions)
                {
                    _CompanyBankNo = companyBACSOptions.OtherDeductionsCompanyBankNo;
                }
            }
            else
            {
                if (companyBACSOptions.HMRC)
                {
                    _CompanyBankNo = companyBACSOptions.HMRCCompanyBankNo;
                }
                else if (companyBACSOptions.Pensions)
                {
                    _CompanyBankNo = companyBACSOptions.PensionsCompanyBankNo;
                }
                else if (companyBACSOptions.AEOs)
                {
                    _CompanyBankNo = companyBACSOptions.AEOsCompanyBankNo;
                }
                else if (companyBACSOptions.OtherDeductions)
                {
                    _CompanyBankNo = companyBACSOptions.OtherDeductionsCompanyBankNo;
                }
            }

        }
    }
}
