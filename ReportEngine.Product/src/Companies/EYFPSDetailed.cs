/*
 * Produces the earlier-year FPS report for one tax year. The constructor reads the report rows and
 * the tax year from the dynamic parameters. PerformPreProcessing creates the REPO database and
 * writes those rows through DatabaseAdmin, and the REPO statement then reads the EYFPSReportData
 * table next to the company details. The tax year also becomes the publish file prefix and the
 * TaxYear report parameter.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.Database;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Enums;
using ReportEngine.Common.Utilities;
using ReportEngine.Common.ReportClasses.Base;


#endregion

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class EYFPSDetailed : AbstractCompany 
    {

        /// <summary>
        /// The constructor replaces this when dynamic parameters exist. Otherwise it stays an empty
        /// instance, and that empty instance is what PerformPreProcessing passes on.
        /// </summary>
        private EYFPSReportDetails _EYFPSReportData = new EYFPSReportDetails();
        private int _TaxYear;

        #region Constructor

        public EYFPSDetailed(ReportPrerequisites prerequisites, ReportOptions options, int operatorId): base(prerequisites, options,operatorId)
        {
            if (options.DynamicParameters != null)
            {
                _EYFPSReportData = options.DynamicParameters.GetParamValueObject<EYFPSReportDetails>("EYFPSReportData");
                // 0 is passed as the fallback, so when no TaxYear is supplied the file prefix and
                // the report parameter both become "0".
                _TaxYear = options.DynamicParameters.GetParamValueInteger("TaxYear",0);
            }

        }
        #endregion

        #region Overrides

        public override string PublishFilePrefix    
        {
            get
            {
                return _TaxYear.ToString();
            }
        }


        #endregion

        #region Abstract Member Overrides

        public override string ReportDescription
        {
            get
            {
                return "Earlier Year FPS";
            }

        }

        public override string OverridePageName
        {
            get
            {
                return "Earlier Year FPS";
            }
        }

        public override int ReportId
        {
            get { return 813; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "CompanyDataSet", CompanySQL),
                               new SQLStatement(DBType.REPO, "EYFPSReportData", EYFPSSQL)
                           };
            }
        }

        /// <summary>
        /// Replaces the inherited company query with five header columns, CurrentTaxYear among
        /// them, for CompanyDataSet.
        /// </summary>
        public override string CompanySQL
        {
            get
            {
                return "SELECT Name, CompanyNo, TaxEmployerRef, TaxDistrictNo, CurrentTaxYear FROM Company";
            }
        }

        /// <summary>
        /// Reads every listed column of EYFPSReportData from the REPO database. After the tax,
        /// loan, statutory-pay and pension fields come four repeated blocks of seven NI columns,
        /// suffixed 1 to 4.
        /// </summary>
        private string EYFPSSQL 
        {
            get
            {
                return "SELECT TaxYear, EmployeeCode, EmployeeName, TaxCode, TaxableGross, TaxPaid, StudentLoan, PostgraduateLoan, SMP, SAP, SPP, ShPP, SPBP, GrossPension, NetPension, BenefitsTaxed, AnnualPension, Class1ANICs, NIRate1, NIableGross1, Employees1, Employers1, AtLEL1, LELtoPT1, PTtoUEL1, NIRate2, NIableGross2, Employees2, Employers2, AtLEL2, LELtoPT2, PTtoUEL2, NIRate3, NIableGross3, Employees3, Employers3, AtLEL3, LELtoPT3, PTtoUEL3, NIRate4, NIableGross4, Employees4, Employers4, AtLEL4, LELtoPT4, PTtoUEL4 FROM EYFPSReportData";
            }
        }

        /// <summary>
        /// Returns true only when CreateREPODatabase succeeds and both DatabaseAdmin calls
        /// complete; employees are created before the FPS rows are written. Success reports 63
        /// percent. A false result from CreateREPODatabase, or any exception, reports 68 percent
        /// and returns false. The exception is shown in a modal error box and is not rethrown.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            try 
            {
                if (CreateREPODatabase())
                {
                    DatabaseAdmin DBAdmin = new DatabaseAdmin(Options);
                    DBAdmin.CreateREPOEmployees();
                    DBAdmin.CreateEYFPSReportData(_EYFPSReportData,_TaxYear);
                    ReportPercentageCompleted(63);
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + e.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReportPercentageCompleted(68);
            return false;
        }
            
        #endregion

        /// <summary>
        /// Sends the tax year as its decimal string, so a missing year arrives as "0".
        /// </summary>
        public override void PopulateReportParameters(LocalReport report)
        {
            ReportParameter param = new ReportParameter("TaxYear", _TaxYear.ToString());

            report.SetParameters(new[] { param });
        }


    }
}
