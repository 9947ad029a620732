using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Threading.Tasks;

namespace LorvaTro
{
    public static class Utils
    {
        /// <summary>
        /// Returns null if serialisation fails, so callers must check for null. On success the
        /// stream is rewound to position 0.
        /// </summary>
        internal static MemoryStream SerialiseErrorsToXml(List<ErrorEntity> errors)
        {
            MemoryStream ms = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<ErrorEntity>), new[] { typeof(ErrorEntity) });

                ms = new MemoryStream();
                serializer.Serialize(ms, errors);
                ms.Position = 0; //this ensures the stream will be read from the start.

                return ms;
            }
            catch (Exception)
            {
            }
            finally
            {
                // This only clears the local variable; the stream returned above stays open and
                // the caller must dispose it.
                ms = null;
            }

            return null;
        }

        /// <summary>
        /// Execute a block of code and timeout if it takes too long.
        /// -returns true if the code block is executed to completion
        /// -returns false if the code block was timed out
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="codeBlock"></param>
        /// <returns></returns>
        internal static bool ExecuteWithTimeLimit(TimeSpan timeSpan, Action codeBlock)
        {
            try
            {
                Task task = Task.Factory.StartNew(() => codeBlock());
                task.Wait(timeSpan);
                return task.IsCompleted;
            }
            catch (AggregateException ae)
            {
                // Only the first inner exception is rethrown, so any others are dropped and the
                // original stack trace is replaced.
                throw ae.InnerExceptions[0];
            }
        }

        /// <summary>
        /// Any failure to load or transform is ignored, which can leave an empty or partial HTML
        /// file at htmlPath.
        /// </summary>
        internal static void TransformXMLToHTML(string xmlPath, string xslPath, string htmlPath)
        {
            //XmlTextWriter allows us to create a way to write a file on the disk
            XmlTextWriter writer = new XmlTextWriter(htmlPath, Encoding.UTF8);
            
            try
            {
                XslCompiledTransform transform = new XslCompiledTransform();

                transform.Load(xslPath);

                transform.Transform(xmlPath, null, writer);
                writer.Flush();
            }
            catch (Exception)
            {
            }
            finally
            {
                writer.Close();
                writer = null;
            }
        }

        /// <summary>
        /// Tries at most five times, for i from 0 to 4, with no delay between tries. It returns
        /// false only after all five fail.
        /// </summary>
        internal static bool SaveXmlFile(XmlDocument xmlDoc, string location)
        {
            for (int i = 0; i <= 4; i++)
            {
                try
                {
                    xmlDoc.Save(location);
                }
                catch (Exception)
                {
                    continue;
                }
                return true;
            }
            return false;
        }
    }
}
