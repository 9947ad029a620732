/*
 * Produces the view accounts link report. The constructor takes the link data from the dynamic
 * parameters. PerformPreProcessing runs the inherited pre-processing, then writes that data
 * through DatabaseAdmin. Three statements then read the company number and name from the company
 * database, and the ViewAccounts rows and their headings from the REPO database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class ViewAccountsLink : AbstractCompany 
    {

        /// <summary>
        /// Left as an empty instance when no dynamic parameters exist, and in that case passed as
        /// is to CreateViewAccountsReportData.
        /// </summary>
        private ViewAccountsLinkData _viewAccountsLinkData = new ViewAccountsLinkData();
        #region Constructor

        public ViewAccountsLink(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options,operatorId)
        {
            if(options.DynamicParameters != null)
            {
                _viewAccountsLinkData = options.DynamicParameters.GetParamValueObject<ViewAccountsLinkData>("ViewAccountsLinkData");
            }
        }

        #endregion

        #region Abstract Member Overrides

        public override string ReportDescription
        {
            get
            {
                return "View Accounts Link";
            }

        }

        public override int ReportId
        {
            get { return 791; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "CompanyDataSet", CompanySQL),
                               new SQLStatement(DBType.REPO, "ViewAccountsDataSet", ViewAccountsSQL),
                               new SQLStatement(DBType.REPO, "ViewAccountsHeadsDataSet", ViewAccountsHeaderSQL)
                            };
            }
        }


        public override string CompanySQL
        {
            get
            {
                return "SELECT CompanyNo, Name FROM Company";
            }
        }

        /// <summary>
        /// Rows return in id order, with five generic columns followed by credit and debit.
        /// </summary>
        private string ViewAccountsSQL 
        {
            get
            {
                return "Select Column1, Column2, Column3, Column4, Column5, Credit, Debit From ViewAccounts Order By id ";
            }
        }

        /// <summary>
        /// Six title columns, one more than the five generic data columns; with no filter, every
        /// heading row is returned.
        /// </summary>
        private string ViewAccountsHeaderSQL
        {
            get
            {
                return "Select Title1, Title2, Title3, Title4, Title5, Title6 From ViewAccountsHeads ";
            }
        }

        /// <summary>
        /// Writes the link data only after base pre-processing returns true, then reports 63
        /// percent. A failed base step, or an exception from CreateViewAccountsReportData, reports
        /// 68 percent and returns false. The exception is shown in a modal error box and is not
        /// rethrown.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin DBAdmin = new DatabaseAdmin(Options);
            if(base.PerformPreProcessing())
            {

                try
                {
                    DBAdmin.CreateViewAccountsReportData(_viewAccountsLinkData);
                    ReportPercentageCompleted(63);

                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(68);
            return false;
        }


        #endregion
    }
}
