/*
 * Builds pages 2 onwards of the Automatic Enrolment Summary Period report from payments joined to
 * each employee's auto-enrolment record for the same pay period. PerformPreProcessing runs the
 * base step and then copies auto-enrolment info and creates pension funds, reporting progress as
 * it goes. SqlWhere adds a fixed auto-enrolment condition in front of the base filter, and
 * GetSortOrder orders the rows. PopulateReportParameters passes the period, tax year and order to
 * the report.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Text;
using ReportEngine.Common.Database;
using Microsoft.Reporting.WinForms;

namespace ReportEngine.Product.ReportClasses.Summary
{
    /// <summary>
    /// Auto Enrolment Summary required for page 2 onwards of this report
    /// </summary>
    public class AutomaticEnrolmentSummaryPeriodPage2 : AbstractSummary
    {
        public AutomaticEnrolmentSummaryPeriodPage2(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
            // do nothing
        }

        public override string ReportDescription => "Automatic Enrolment Summary Period";

        public override int ReportId => 777;

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                {                   
                    new SQLStatement(DBType.Access, "HeaderDataSet", CompanySQL),
                    new SQLStatement(DBType.Sql, "AutoEnrolmentDataSet", AutomaticEnrolmentSummarySQL, overrideSelectFields: true)
                };
            }
        }

        public override string SqlWhere
        {
            get
            {             
                StringBuilder sb = new StringBuilder();                          
                // DateSerial(1899, 12, 30) is Access's zero date, so it is used here to mean "no
                // date set". A row passes in one of two cases. In the first, it has no AE, opt-in
                // or join date, and its worker status is not 4, or is 4 with assessment indicator
                // 2 or 3. In the second, it has an AE date, assessment indicator 6 and a
                // ceased-contribution date. The tab inside the string is only whitespace in the
                // SQL.
                sb.Append(" ((EmployeeAEInfo.TPAEDate = DateSerial(1899, 12, 30) AND EmployeeAEInfo.TPOptInDate = DateSerial(1899, 12, 30) " +
                          " AND EmployeeAEInfo.TPJoinDate = DateSerial(1899, 12, 30) " +
                          " AND (EmployeeAEInfo.TPWorkerStatus <> 4\tOR (EmployeeAEInfo.TPWorkerStatus = 4 AND EmployeeAEInfo.TPAssessmentIndicator = 2) " +
                          " OR (EmployeeAEInfo.TPWorkerStatus = 4 AND EmployeeAEInfo.TPAssessmentIndicator = 3)))" +
                          " OR " +
                          " (EmployeeAEInfo.TPAEDate <> DateSerial(1899, 12, 30) AND EmployeeAEInfo.TPAssessmentIndicator=6 AND EmployeeAEInfo.TPCeasedContDate <> DATESERIAL(1899,12,30))) ");
              
                // The fixed condition above always makes the builder non-empty, so " AND " is
                // added before the base filter.
                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    sb.Append(" AND ");

                sb.Append(base.SqlWhere);
              
                return sb.ToString();
            }
        }

        /// <summary>
        /// SQL for the Auto Enrolment Summary which not included onto page 2
        /// </summary>
        public string AutomaticEnrolmentSummarySQL
        {
            get
            {
                // The AE info join matches on both PayrunPeriodNo and EmployeeNo, so each payment
                // row pairs with that employee's record for the same period. Department and cost
                // centre use EmployeePayments.DepartmentNo, the department on the payment, and
                // both are LEFT JOINs so missing names stay null. Tabs between columns are
                // whitespace only.
                return " SELECT EmployeeAEInfo.PayrunPeriodNo\t,EmployeePayments.PensionableEarningsTP\t,EmployeePayments.QualifyingEarningsTP\t,EmployeePayments.EmployeeNo " +
                       " ,Employees.NINo\t,Employees.EmployeeCode\t,Employees.Forename1\t,Employees.Forename2\t,Employees.Surname\t,Employees.AccessLevel " +
                       " ,EmployeeAEInfo.TPWorkerStatus\t,EmployeeAEInfo.TPAEDate\t,EmployeeAEInfo.TPAge\t,EmployeeAEInfo.TPEesStd\t,EmployeeAEInfo.TPErsStd " +
                       " ,EmployeeAEInfo.TPExclusionReason\t,PensionFunds.NAME\t,CompanyDepartments.DepartmentName\t,EmployeeAEInfo.TPDeferralDate " +
                       " ,EmployeeAEInfo.TPAssessmentIndicator\t,EmployeeAEInfo.TPOptInDate\t,EmployeeAEInfo.TPJoinDate\t,EmployeeAEInfo.TPCeasedContDate " +
                       " ,CostCentres.CostCentreName " +
                       " FROM ((((EmployeePayments INNER JOIN Employees ON EmployeePayments.EmployeeNo = Employees.EmployeeNo " +
                       " ) INNER JOIN EmployeeAEInfo ON (EmployeePayments.PayrunPeriodNo = EmployeeAEInfo.PayrunPeriodNo) " +
                       " AND (EmployeePayments.EmployeeNo = EmployeeAEInfo.EmployeeNo) " +
                       " ) LEFT JOIN PensionFunds ON EmployeeAEInfo.TPPAEFundNo = PensionFunds.FundNo " +
                       " ) LEFT JOIN CompanyDepartments ON EmployeePayments.DepartmentNo = CompanyDepartments.DepartmentID) " +
                       " LEFT JOIN CostCentres ON EmployeePayments.DepartmentNo = CostCentres.MyKey ";
            }
        }


        public override bool PerformPreProcessing()
        {
            // The admin object is created before the base step runs, even though it is only used
            // when that step succeeds.
            DatabaseAdmin databaseAdmin = new DatabaseAdmin(Options);

            // If base preprocessing fails, the copy steps are skipped and the method goes straight
            // to reporting 75% and returning false.
            if (base.PerformPreProcessing())
            {
                try
                {                                      
                    // The auto-enrolment info is copied before the pension funds are created, with
                    // progress reported after each step.
                    databaseAdmin.CopyEmployeeAEInfo();
                    
                    ReportPercentageCompleted(69);

                    databaseAdmin.CreatePensionFunds();

                    // Progress is reported as 72 and then at once as 75, so the bar ends at the
                    // same point as on the failure path.
                    ReportPercentageCompleted(72);

                    ReportPercentageCompleted(75);
                                      
                    return true;
                }
                catch (Exception exception)
                {
                    // The error is shown rather than rethrown, and execution then continues to the
                    // shared 75% report and false result.
                    base.ShowPreprocessingErrorMessage(exception);
                }
            }

            ReportPercentageCompleted(75);
            return false;
        }

        public override void PopulateReportParameters(LocalReport report)
        {                       
            // WeekNo, MonthNo, TaxYear and Order are all sent as text taken straight from Options.
            ReportParameter rpWeekNo = new ReportParameter("WeekNo", Options.WeekNo.ToString());
            ReportParameter rpMonthNo = new ReportParameter("MonthNo", Options.MonthNo.ToString());
            ReportParameter rpTaxYear = new ReportParameter("TaxYear", Options.TaxYear.ToString());
            ReportParameter rpOrder = new ReportParameter("Order", Options.Order.ToString());
            report.SetParameters(new ReportParameter[] { rpWeekNo, rpMonthNo, rpTaxYear, rpOrder });
        }

        /// <summary>
        /// Because the data tables add inner joins you need to alias the orderby field otherwise the RDL will remove the fieldname and Access will cause the
        /// error - A field name appears more than once in the object
        /// </summary>
        /// <returns></returns>
        public override string GetSortOrder()
        {
            // The mapping matches the salary summary. Name and number both sort by EmployeeCode,
            // and any unlisted order sorts by department name and then code.
            switch ((SortOrder)Options.Order)
            {
                case SortOrder.BY_EMPLOYEE_NAME:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_NO:
                    return " Order By Employees.EmployeeCode";
                case SortOrder.BY_EMPLOYEE_SURNAME:
                    return " Order By Employees.Surname,Employees.Forename1";
                case SortOrder.BY_DEPT:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
                case SortOrder.BY_DEPT_AND_EMPLOYEE_SURNAME:
                    return " Order By CompanyDepartments.DepartmentName, Employees.Surname, Employees.Forename1";
                case SortOrder.BY_COSTCENTRE:
                    return " Order By CostCentres.CostCentreName, Employees.EmployeeCode";
                case SortOrder.BY_COSTCENTRE_AND_EMPLOYEE_SURNAME:
                    return " Order By CostCentres.CostCentreName, Employees.Surname, Employees.Forename1";
                default:
                    return " Order By CompanyDepartments.DepartmentName, Employees.EmployeeCode";
            }
        }
    }
}
