namespace DaltaRen.Data.Enumerations
{
    /// <summary>
    /// Indicates a type of task run
    /// </summary>
    public enum TaskRunType
    {
        /// <summary>
        /// User Defined
        /// </summary>
        UserDefined = 0,

        /// <summary>
        /// Automatic
        /// </summary>
        Automatic = 1,

        /// <summary>
        /// Payroll
        /// </summary>
        Payroll = 2,

        /// <summary>
        /// Manual
        /// </summary>
        Manual = 3
    }
}
