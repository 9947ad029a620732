/*
 * Defines the quick reports listing, ID 764, as a single system-database query that returns every
 * quick report definition.
 */
using ReportEngine.Common.Enums;
using ReportEngine.Common.ReportClasses.Base;
using ReportEngine.Common.Utilities;
using System.Collections.Generic;

namespace ReportEngine.Product.ReportClasses.Companies
{
    public class QuickRep32:AbstractCompany
    {
        #region Constructor

        public QuickRep32(ReportPrerequisites preRequisites, ReportOptions options, int operatorId): base(preRequisites, options, operatorId)
        {
        }

        #endregion

        public override int ReportId
        {
            get { return 764; }
        }

        public override string ReportDescription
        {
            get { return "Quick Reports"; }
        }

        /// <summary>
        /// There is only one DBType.SYS statement, so no company or REPO data set is built.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                return new List<SQLStatement>
                           {
                               new SQLStatement(DBType.SYS, "QuickReportsDataSet", QuickReportsSQL)
                           };
            }
        }
      
        /// <summary>
        /// Reads each QuickReports row with no filter or ordering. Besides the flags, selection and
        /// YTDs, each row has ten column slots, numbered 1 to 10, and each slot has a title, a
        /// field type and a field number.
        /// </summary>
        private string QuickReportsSQL
        {
            get
            {
                return " SELECT ID, Title, Filename, Description, Order, ZeroFigures, AsSummary, Active, Selection, ColTitle1, FieldType1, FieldNumber1,  ColTitle2, FieldType2, FieldNumber2, ColTitle3, FieldType3, FieldNumber3, ColTitle4, FieldType4, FieldNumber4, ColTitle5, FieldType5,  FieldNumber5, ColTitle6, FieldType6, FieldNumber6, ColTitle7, FieldType7, FieldNumber7, ColTitle8, FieldType8, FieldNumber8, ColTitle9,  FieldType9, FieldNumber9, ColTitle10, FieldType10, FieldNumber10, YTDs  FROM QuickReports ";
            }
        }

}
}
