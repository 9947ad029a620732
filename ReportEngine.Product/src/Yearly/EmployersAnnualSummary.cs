/*
 * Employers annual summary. Pre-processing fills the P35 working table, and then five queries
 * supply the new employees' initial balances, the company totals and returns, the employee list,
 * the P35 totals, and tax data for the tax year in the options. Each query is a virtual property,
 * so a subclass can replace any one of them. The report takes no parameters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using ReportEngine.Product.YearEnds;

namespace ReportEngine.Product.ReportClasses.Yearly
{
    public class EmployersAnnualSummary : AbstractYearly
    {
        public EmployersAnnualSummary(ReportPrerequisites preRequisites, ReportOptions options, int operatorId) : base(preRequisites, options, operatorId)
        {
        }

        public override string ReportDescription
        {
            get { return ("Employers Annual Summary"); }
        }

        public override ReportType Type
        {
            get { return (ReportType.Yearly); }
        }

        public override int ReportId
        {
            get { return (130); }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The queries go to three sources. P35 reads the Jet working table filled in
                // PerformPreProcessing, and ObvezoDataSet reads the reporting database.
                return (new List<SQLStatement>()
                {
                    new SQLStatement(DBType.SQLServer, "InitialsDataSet", InitialsSQL),
                    new SQLStatement(DBType.SQLServer, "CompanyDataSet", P35CompanySQL),
                    new SQLStatement(DBType.SQLServer, "EmployeesDataSet", P35EmployeesSQL),
                    new SQLStatement(DBType.JetEngine, "P35DataSet", P35SQL),
                    new SQLStatement(DBType.ReportingDatabase, "ObvezoDataSet", ObvezoSQL)

                });
            }
        }

        /// <summary>
        /// An empty array is passed, so no parameters are set on the report.
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            report.SetParameters(new ReportParameter[0]);
        }

        /// <summary>
        /// Sums the initial figures of new employees whose ActiveStatus is not 4. Because
        /// NewEmployee is fixed to true, the grouping yields one row per ActiveStatus. InitalTax
        /// subtracts previous-employment tax: initial tax of 500 and 300 with previous tax of 200
        /// and 0 gives 800 - 200 = 600.
        /// </summary>
        public virtual string InitialsSQL
        {
            get
            {
                return (@" SELECT NewEmployee
  ,ActiveStatus
  ,SUM(InitialEmployeeNIYTD) AS InitialNIees
  ,SUM(InitialEmployerNIYTD) AS InitialErsNI
  ,SUM(InitialTaxPaidYTD) - SUM(PreviousEmploymentTaxPaid) AS InitalTax
  ,SUM(InitialStudentLoan) AS InitialStudentLoans
  ,SUM(InitialEmployeeNIYTD) + SUM(InitialEmployerNIYTD) AS InitialNITotal
  ,SUM(Employees2.InitialClass1AYTD) AS InitClass1A
  FROM Employees LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo
  WHERE (ActiveStatus <> 4) AND (NewEmployee = true) GROUP BY NewEmployee
  ,ActiveStatus
");
            }
        }

        /// <summary>
        /// The LEFT OUTER JOIN on CurrentTaxYear keeps the company row even when no CompanyReturns
        /// row exists for that year; the return columns are then null.
        /// </summary>
        public virtual string P35CompanySQL
        {
            get
            {
                return (@" SELECT Company.PreferencesString
  ,Company.P35Amount2
  ,Company.P35Amount1
  ,Company.P35Amount4
  ,Company.P35Amount6
  ,Company.P35Amount5
  ,Company.LastPayWeek
  ,Company.LastPayMonth
  ,Company.P35Amount3
  ,Company.P35Amount7
  ,Company.P35Amount8
  ,Company.NAME
  ,Company.CurrentTaxYear
  ,CompanyReturns.NetTax
  ,CompanyReturns.NetNIComb
  ,CompanyReturns.Revenue 
  FROM (  Company Company LEFT OUTER JOIN CompanyReturns ON Company.CurrentTaxYear = CompanyReturns.TaxYear  ) 
");
            }
        }

        /// <summary>
        /// Lists employees whose ActiveStatus is not 4 and whose AccessLevel is between 0 and 9
        /// inclusive, sorted by surname. The Employees2 join supplies InitialClass1AYTD, which is
        /// null where no Employees2 row exists.
        /// </summary>
        public virtual string P35EmployeesSQL
        {
            get
            {
                return (@" SELECT Surname
  ,InitialNetPayYTD
  ,InitialGrossTaxableYTD
  ,InitialEmployerNIYTD
  ,ActiveStatus
  ,NewEmployee
  ,InitialEmployeeNIYTD
  ,InitialTaxPaidYTD
  ,PreviousEmploymentTaxPaid
  ,InitialStudentLoan
  ,AccessLevel
  ,InitialClass1AYTD
  FROM Employees LEFT JOIN Employees2 ON Employees.EmployeeNo = Employees2.EmployeeNo
  WHERE (ActiveStatus <> 4)
  AND (AccessLevel >= 0)
  AND (AccessLevel <= 9)
  ORDER BY Surname
");
            }
        }

        public virtual string P35SQL
        {
            get
            {
                return (@" SELECT NINIYTD
  ,TaxYTD
  ,StudentLoan
  ,NetYTD
  ,GrossTaxableYTD
  ,SMPReclaimed
  ,SmallEmployer
  ,SMPTotal
  ,SPPTotal
  ,SPPReclaimed
  ,SAPTotal
  ,PaidToRevenue
  ,SAPReclaimed
  ,PreviousTax
  ,ASPPTotal
  ,ASPPReclaimed
  ,SPBPTotal
  ,SPBPReclaimed
  ,SNCPTotal
  ,SNCPReclaimed
  ,EmploymentAllowance
  ,CIS
  ,ApprenticeshipLevy
  FROM P35 ");
            }
        }

        /// <summary>
        /// Returns one row per distinct pair of NICompSMPNorm and NICompSMPSmall for the options'
        /// tax year, carrying the highest Counter and TaxVersionNo within that pair. For example,
        /// two rows with the same pair and versions 1 and 3 produce one row with version 3. The tax
        /// year is inserted into the SQL text as its string form.
        /// </summary>
        public virtual string ObvezoSQL
        {
            get
            {
                return ("SELECT Max(TaxData.Counter) AS MaxOfCounter" +
                        "  ,TaxData.TaxYear" +
                        "  ,Max(TaxData.TaxVersionNo) AS MaxOfTaxVersionNo" +
                        "  ,TaxData.NICompSMPNorm" +
                        "  ,TaxData.NICompSMPSmall" +
                        "  FROM TaxData" +
                        "  WHERE TaxData.TaxYear = " + Options.TaxYear.ToString() +
                        " GROUP BY TaxData.TaxYear" +
                        "  ,TaxData.NICompSMPNorm" +
                        "  ,TaxData.NICompSMPSmall "
                );
            }
        }

        /// <summary>
        /// Runs AbstractYearly's pre-processing first, which builds the working tables, and then
        /// fills the P35 table. Failures show the same message box, report 75 percent and return
        /// false.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin dbAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {
                try
                {
                    dbAdmin.PopulateP35Database();
                    ReportPercentageCompleted(63);
                    return true;
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. "
                        + ex.Message, "Print Report Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            ReportPercentageCompleted(75);
            return (false);
        }
    }
}
