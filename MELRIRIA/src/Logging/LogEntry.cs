/*
 * Holds one log record: a message, an optional stack trace, a creation time and an entry type. The
 * constructors differ only in how they fill these. The parameterless and message-only ones make
 * Activity entries. The message-plus-stack and Exception ones make Error entries.
 */
using MELRIRIA.Utilities.Enums;
using System;
using System.Runtime.InteropServices;

namespace MELRIRIA.Logging
{
  [ComVisible(false)]
  public class LogEntry
  {
    public string EntryCreated { get; set; }

    public string Entry { get; set; }

    public string Stack { get; set; }

    public LogEntryType EntryType { get; set; }

    public LogEntry()
    {
      this.Entry = "";
      // The time is stored as text, formatted with the current culture when the entry is created.
      this.EntryCreated = DateTime.Now.ToString();
      this.EntryType = LogEntryType.Activity;
      this.Stack = "";
    }

    public LogEntry(string message)
    {
      this.Entry = message;
      this.EntryCreated = DateTime.Now.ToString();
      this.EntryType = LogEntryType.Activity;
      this.Stack = "";
    }

    public LogEntry(string message, string stack)
    {
      this.Entry = message;
      this.Stack = stack;
      this.EntryCreated = DateTime.Now.ToString();
      this.EntryType = LogEntryType.Error;
    }

    public LogEntry(Exception e)
    {
      this.Entry = e.Message;
      this.Stack = e.StackTrace;
      this.EntryCreated = DateTime.Now.ToString();
      this.EntryType = LogEntryType.Error;
      // An exception that was never thrown has a null StackTrace; this turns it into an empty
      // string.
      this.Stack = this.Stack ?? "";
    }
  }
}
