namespace RemoteEntryWebModels.Logging
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Holds the log configuration to use depending on request
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ComVisible(true)]
  public class LogConfiguration
  {
    /// <summary>
    /// The log type you want to log
    /// </summary>
    public LogType LogLevel { get; set; }

    /// <summary>
    /// The log method you want to log
    /// </summary>
    public LogMethodType LogMethod { get; set; }

    /// <summary>
    /// The name of the log file
    /// </summary>
    public string LogFile { get; set; }
  }
}
