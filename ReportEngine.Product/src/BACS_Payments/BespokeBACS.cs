namespace ReportEngine.Product.ReportClasses.BACS_Payments
{
    #region using

    using ReportEngine.Common.Utilities;

    #endregion

    /// <summary>
    /// The bespoke bacs report class.
    /// </summary>
    public class BespokeBACS : AbstractBACSSchedule
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BespokeBACS"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id.
        /// </param>
        /// <param name="reportId">
        /// The report Id
        /// </param>
        public BespokeBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId, int reportId)
            : base(preRequisites, options, operatorId, reportId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BespokeBACS"/> class.
        /// </summary>
        /// <param name="preRequisites">
        /// The pre requisites.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="operatorId">
        /// The operator Id.
        /// </param>
        public BespokeBACS(ReportPrerequisites preRequisites, ReportOptions options, int operatorId)
            : base(preRequisites, options, operatorId)
        {
        }
        #endregion    

        #region Variable Execution methods.
        /// <summary>
        /// Perform the pre-processing.
        /// </summary>
        /// <returns>
        /// Returns true if pre-processing was successful, otherwise returns false.
        /// </returns>
        public override bool PerformPreProcessing()
        {
            // Progress is set to 57 before the base schedule pre-processing runs, which may report
            // further progress.
            this.ReportPercentageCompleted(57);
            return base.PerformPreProcessing();
        }
        #endregion
    }
}
