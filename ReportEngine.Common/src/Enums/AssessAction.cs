namespace ReportEngine.Common.Enums
{
    /// <summary>
    /// Action selected in the autoenrolment selection screen.
    /// Determines what gets updated when clicking OK.
    /// </summary>
    public enum AssessAction
    {
        /// <summary>
        /// Eligiblity Status has been changed to something identical to their existing status; assume no other changes to worry about
        /// </summary>
        Status_NoChange,
        /// <summary>
        /// Employee is being postponed until a new date
        /// </summary>
        Status_Postponed,
        /// <summary>
        /// Employee is being enrolled
        /// </summary>
        Status_Enrolled,
        /// <summary>
        /// Employee is no longer postponed
        /// </summary>
        Status_PostponeRemoved,
        /// <summary>
        /// Employee is being moved to another status
        /// </summary>
        Status_Changed,
        /// <summary>
        /// Employee is being unenrolled. Sits last so the values of the earlier members stay
        /// unchanged.
        /// </summary>
        Status_Unenrolled,
    }
}
