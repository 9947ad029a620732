/*
 * Appends text to a timestamped file in an RPE subfolder of the given location, creating the
 * folder when needed; null or empty arguments do nothing and every error is swallowed.
 */
using System;

namespace RemoteEntryPayrollModule.Helpers
{
    public static class FileHelper
    {
        public static void CreateTempFile(string tempLocation, string prefixFileName, string contents)
        {
            try
            {
                if (tempLocation == null || prefixFileName == null || tempLocation == "" || prefixFileName == "")
                {
                    return;
                }

                // Get the desired file
                string filePath = System.IO.Path.Combine(tempLocation, "RPE");
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                // The name is the prefix plus the culture-dependent short date and time with
                // slashes and colons removed, so writes within the same minute append to the same
                // file.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(tempLocation, "RPE", prefixFileName + DateTime.Now.ToShortDateString().Replace("/", "") + "_" + DateTime.Now.ToShortTimeString().Replace(":", "") + ".txt"), true))
                {
                    sw.Write(contents);
                    sw.Close();
                }
            }
            catch (Exception) { }
        }
    }
}
