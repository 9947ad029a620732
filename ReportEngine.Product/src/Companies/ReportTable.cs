/*
 * Prints the report table setup, ID 765, from one system-database query over the table named by
 * the inherited DefaultReportTable.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using System;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class ReportTable:AbstractCompany
    {
        public override int ReportId
        {
            get
            {
                return 765;
            }
        }

        public override string ReportDescription
        {
            get { return "Report Table Setup"; }
        }

        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.SYS, "ReportTableDataSet", ReportTableSQL)
                           };
            }
        }

        private string ReportTableSQL
        {
            get
            {
                // The table name is inserted between spaces, giving "FROM  <table> Order By ...".
                // Rows sort by Type, then by DisplayOrder, which is not a selected column. Order
                // is bracketed because it is a reserved SQL word.
                string sql = "SELECT Type, Description, [Order], Printer, Page1, Page2, Page3, Page4, Page5, Page6, Page7, Page8, Page9, Page10 FROM " +
                             " " + DefaultReportTable + " Order By Type, DisplayOrder ";
                return sql;
            }
        }

        #region Constructor

        public ReportTable(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options, operatorId)
        {
        }

        #endregion
    }
}
