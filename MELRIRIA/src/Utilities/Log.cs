/*
 * Writes one LogEntry, built from either an exception or a text string, to an XML file at the
 * given path. It serializes the entry into memory, loads it into an XmlDocument and saves it, so
 * each call overwrites the file rather than appending to it.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using MELRIRIA.Logging;

namespace MELRIRIA.Utilities
{
    [ComVisible(true)]
    [Guid("6280B699-F6D8-3E85-8343-378BB521C74A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Log
    {
        internal static void CreateLogEntry(Exception e, string path)
        {
            try
            {
                //Create log entry
                var logEntry = new LogEntry(e);
                var xmlDocument = new XmlDocument();
                var serializer = new XmlSerializer(typeof(LogEntry));
                using (var ms = new MemoryStream())
                {
                    serializer.Serialize(ms, logEntry);
                    // Rewinds the stream after serialization so XmlDocument.Load reads from the
                    // start instead of the end, where it would find no root element.
                    ms.Position = 0;
                    xmlDocument.Load(ms);
                    xmlDocument.Save(path);
                    ms.Close();
                }
            }
            catch (Exception x)
            {
                // A failure in serialization or saving, such as an invalid path, is shown in a
                // message box and not rethrown to the caller.
                System.Windows.Forms.MessageBox.Show("Unable to create XML log file " + x.Message);
            }
        }

        internal static void CreateLogEntry(string entry, string path)
        {
            try
            {
                //Create log entry
                var logEntry = new LogEntry(entry);
                var xmlDocument = new XmlDocument();
                var serializer = new XmlSerializer(typeof(LogEntry));
                using (var ms = new MemoryStream())
                {
                    serializer.Serialize(ms, logEntry);
                    ms.Position = 0;
                    xmlDocument.Load(ms);
                    xmlDocument.Save(path);
                    ms.Close();
                }
            }
            catch (Exception x)
            {
                System.Windows.Forms.MessageBox.Show("Unable to create XML log file " + x.Message);
            }
        }
    }
}
