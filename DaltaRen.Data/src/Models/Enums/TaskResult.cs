using System;

namespace DaltaRen.Data.Models.Enums
{
    /// <summary>
    /// NotStarted is -1, so the default value 0 reads as Failed.
    /// </summary>
    [Serializable]
    public enum TaskResult : int
    {
        ///<summary>
        ///Indicates that task has not run
        ///</summary>
        NotStarted = -1,
        ///<summary>
        ///Indicates that task has failed
        ///</summary>
        Failed = 0,
        ///<summary>
        ///Indicates that task has succeeded
        ///</summary>
        Succeeded = 1,
        Pending = 2,
        CompleteWithErrrorsNoRetry = 3,
        CompleteNoRetry = Succeeded,
        FailureNoRetry = Failed
    }
}
