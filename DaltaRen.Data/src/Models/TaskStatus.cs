namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Status of a task in a period, as stored in the Status column (see Enums.StatusType).
    /// </summary>
    public enum TaskStatus
    {
        NotStarted = 0,
        Finished = 1,
        NotRequired = 2
    }
}
