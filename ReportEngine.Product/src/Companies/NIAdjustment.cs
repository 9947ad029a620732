/*
 * Produces the NI adjustment report. The constructor takes the adjustment data from the dynamic
 * parameters. PerformPreProcessing runs the inherited pre-processing and then writes that data
 * through DatabaseAdmin, and the REPO statement reads the NIAdjPrint table back next to the
 * company header. The where clause and the sort order are both replaced with empty strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ReportEngine.Common.ConvertedItems;
using ReportEngine.Common.Database;
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class NIAdjustment : AbstractCompany 
    {

         /// <summary>
         /// Stays an empty instance when no dynamic parameters are given, and in that case it is
         /// what CreateNiAdjReportData receives.
         /// </summary>
         private NiAdjReportData _NiAdjData = new NiAdjReportData();
        #region Constructor

        public NIAdjustment(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options,operatorId)
        {
            if(options.DynamicParameters != null)
            {
                _NiAdjData = options.DynamicParameters.GetParamValueObject<NiAdjReportData>("NiAdjData");

            }
        }

        #endregion

        #region Abstract Member Overrides

        public override string ReportDescription
        {
            get
            {
                return "Ni Adjustment";
            }

        }

        public override int ReportId
        {
            get { return 806; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.CMP, "MainDataSet", CompanySQL),
                               new SQLStatement(DBType.REPO, "NiAdjDataSet", NiAdjSQL)
                           };
            }
        }

        /// <summary>
        /// This property and GetSortOrder both return empty strings in place of the inherited
        /// filter and ordering.
        /// </summary>
        public override string SqlWhere
        {
            get
            {
                return "";
            }
        }

        public override string GetSortOrder()
        {
            return "";
        }

        public virtual string NiAdjSQL
        {
            // The columns come back in this mixed order, not by number: Col3 follows Col11, and
            // AdjEes and AdjErs sit between Col3 and Col9.
            get { return @"  SELECT Col1, Col2, Col4, Col5, Col6, Col7, Col8, Col11, Col3, AdjEes, AdjErs, Col9, Col10, Col12, Col13, Title FROM NIAdjPrint"; }
        }

        /// <summary>
        /// Runs base pre-processing first and writes the adjustment data only when that returns
        /// true; success reports 63 percent. If the base step fails, or CreateNiAdjReportData
        /// throws, progress goes to 75 percent and false is returned. The exception is shown in a
        /// modal error box. The DatabaseAdmin is built before the base call, so it is constructed
        /// even when the base step fails.
        /// </summary>
        public override bool PerformPreProcessing()
        {
            DatabaseAdmin DBAdmin = new DatabaseAdmin(Options);
            if (base.PerformPreProcessing())
            {

                try
                {
                    DBAdmin.CreateNiAdjReportData(_NiAdjData);
                    ReportPercentageCompleted(63);

                    
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to print report, An Error Occurred during Pre Processing. " + ex.Message, "Print Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            ReportPercentageCompleted(75);
            return false;
        }

            #endregion
    }
}
