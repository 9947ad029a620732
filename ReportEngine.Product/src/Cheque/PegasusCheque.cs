namespace ReportEngine.Product.ReportClasses.Cheque
{
    #region using
    using System.Collections.Generic;
    using ReportEngine.Common.Enums;
    using ReportEngine.Common.Utilities;
    #endregion

    /// <summary>
    /// The pegasus cheque report class.
    /// </summary>
    public class PegasusCheque : AbstractCheque
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PegasusCheque"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id
        /// </param>
        public PegasusCheque(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }

        /// <summary>
        /// Gets ReportDescription.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                // This fixed name replaces the description override inherited from AbstractCheque.
                return "Pegasus Cheque";
            }
        }

        /// <summary>
        /// Gets ReportId.
        /// </summary>
        public override int ReportId
        {
            get
            {
                // The report id identifies this report to the rest of the engine and must stay
                // unique among report classes.
                return 360;
            }
        }

        /// <summary>
        /// Gets SqlStatements.
        /// </summary>
        public override List<SQLStatement> SqlStatements
        {
            get
            {
                // The data set name must match the data set name in the report layout, or the
                // report gets no rows.
                return new List<SQLStatement>
                    {
                        new SQLStatement(DBType.DBASE, "PegasusChequeDataSet", this.ChequeScheduleSQL, true)
                    };
            }
        }

        #endregion
    }
}
