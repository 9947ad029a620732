/*
 * Serves as the base for employee reports. It supplies a company-details dataset named
 * MainDataset, sets the report type to Employees, takes its description from
 * ReportDescriptionOverride and has the report factory build additional pages. It also holds
 * queries for employee listings, pending pension refunds and pension status, which subclasses can
 * read.
 */
using System;
using System.Collections.Generic;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.Enums;
using Microsoft.Reporting.WinForms;
using ReportEngine.Product.Factories;

namespace ReportEngine.Product.ReportClasses.Employees
{
    public abstract class AbstractEmployee : AbstractReport
    {
        #region Constructors

        public AbstractEmployee(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) :
            base(preRequisites, options, operatorId) { }

        #endregion

        #region Properties

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The base statement list holds only the company query, run against the company
                // database.
                return new List<SQLStatement> { new SQLStatement(DBType.Company, "MainDataset", CompanySQL) };
            }
        }

        public override ReportType Type
        {
            get { return ReportType.Employees; }
        }

        public override string ReportDescription
        {
            get { return ReportDescriptionOverride; }
        }

        /// <summary>
        /// The left outer join keeps employees with no matching department, giving them a null
        /// DepartmentName. The property is virtual, so a derived report may select other columns.
        /// </summary>
        public virtual string EmployeesSQL
        {
            get
            {
                return "SELECT Employees.Title, Employees.EmployeeCode, Employees.Forename2, Employees.Surname, Employees.Forename1, Employees.DOB, " +
                             "Employees.NINo, Employees.Address1, Employees.Address2, Employees.Address5, Employees.EmployeeNo, Employees.Address3, Employees.Address4, Employees.PhoneNo, CompanyDepartments.DepartmentName " +
                             "FROM (Employees Left OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID)";
            }
        }

        public string CompanySQL
        {
            get
            {
                return "SELECT Name, Address1, Address2, Address3, Address4, Address5, CurrentTaxYear, TaxDistrictNo, TaxDistrictName, TaxAccountNumber,EmploymentAllowance, Name FROM Company";
            }
        }


        /// <summary>
        /// The inner join drops refunds whose employee is missing. Department and agency are
        /// outer-joined, so a refund without either still appears, and the agency is matched on the
        /// refund's PensionFund.
        /// </summary>
        public string PendingPensionRefundsSQL
        {
            get
            {
                return "SELECT AEPensionRefunds.OptOutDate, AEPensionRefunds.EesRefund, AEPensionRefunds.ErsRefund, AEPensionRefunds.Processed, AEPensionRefunds.PensionFund, CompanyAgencies.Name, " +
                        "Employees.EmployeeCode, Employees.Surname, Employees.Forename1 FROM (((AEPensionRefunds INNER JOIN Employees ON AEPensionRefunds.EmployeeNo = Employees.EmployeeNo) " +
                        "LEFT OUTER JOIN CompanyDepartments ON Employees.DepartmentNo = CompanyDepartments.DepartmentID) LEFT OUTER JOIN " +
                        "CompanyAgencies ON AEPensionRefunds.PensionFund = CompanyAgencies.AgencyId) ";
            }
        }

        /// <summary>
        /// The right outer joins make Employees the preserved side. Every employee appears at least
        /// once, with one row per standard adjustment, or a single row of nulls when there is none.
        /// Company adjustment, agency and auto-enrolment details are attached where present, and
        /// the agency is found through the adjustment's Agency field.
        /// </summary>
        public string PensionStatusSQL
        {
            get
            {
                return "SELECT CompanyAdjustments.Description, CompanyAdjustments.CalculationBasis, CompanyAdjustments.ReportGroup, CompanyAdjustments.Classification, CompanyAgencies.Name, " +
                                "CompanyAgencies.SchemeRef, EmployeeAEDetails.AutoEnrolmentDate, EmployeeAEDetails.OptOutDate, EmployeeAEDetails.OptInDate, EmployeeAEDetails.WorkerStatus, EmployeeAEDetails.MemberOfQualifyScheme, " +
                                "EmployeeAEDetails.TransitionalPeriod, EmployeeAEDetails.JoinDate, Employees.ActiveStatus, Employees.EmployeeCode, Employees.Surname, Employees.Forename1, Employees.Forename2, " +
                                "Employees.NINo, Employees.CurrentNIRate, EmployeeStandardAdjustments.Standard, CompanyAgencies.AgencyId " +
                                "FROM ((((CompanyAdjustments RIGHT OUTER JOIN EmployeeStandardAdjustments ON CompanyAdjustments.AdjustmentNo = EmployeeStandardAdjustments.AdjustmentNo) " +
                                "RIGHT OUTER JOIN Employees ON EmployeeStandardAdjustments.EmployeeNo = Employees.EmployeeNo) " +
                                "LEFT OUTER JOIN CompanyAgencies ON CompanyAdjustments.Agency = CompanyAgencies.AgencyId) " +
                                "LEFT OUTER JOIN EmployeeAEDetails ON Employees.EmployeeNo = EmployeeAEDetails.EmployeeNo) ";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The page is built from the prerequisites and options the caller passes, not from this
        /// report's own.
        /// </summary>
        public override IReport MakeAdditionalPage(ReportType type, ReportPrerequisites preReq, ReportOptions options, string reportName)
        {
            return ReportFactory.Make(type, preReq, options, reportName);
        }

        #endregion
    }
}
