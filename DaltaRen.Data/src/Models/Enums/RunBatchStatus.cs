namespace DaltaRen.Data.Models.Enums
{
    /// <summary>
    /// Status for a run batch
    /// </summary>
    public enum RunBatchStatus
    {
        /// <summary>
        /// Is running, has started but not completed
        /// </summary>
        InProgress = 0,
        /// <summary>
        /// Has failed
        /// </summary>
        Failed,
        /// <summary>
        /// Has been cancelled by user request
        /// </summary>
        Cancelled,
        /// <summary>
        /// has completed successfully
        /// </summary>
        Completed,
        Complete = Completed,
        Error = Failed
    }
}
