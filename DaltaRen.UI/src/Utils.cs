/*
 * Static UI helpers that check a semicolon-separated email list, locate the application and
 * assembly folders, and test whether a path exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DaltaRen.UI
{
    public static class Utils
    {
        /// <summary>
        /// A null input throws inside the try and returns false; a trailing ';' leaves an empty
        /// part, which fails.
        /// </summary>
        public static bool IsValidEmail(string email)
        {

            try
            {
                List<string>EmailList = email.Split(';').ToList();

                foreach (var s in EmailList)
                {
                    var eMailAddress = s.Trim();
                    int atIndex = eMailAddress.IndexOf("@");
                    int dotIndex = eMailAddress.IndexOf(".");
                    int lastDotIndex = eMailAddress.LastIndexOf(".");
                    int fieldSpaceIndex = eMailAddress.IndexOf(" ");

                    if (lastDotIndex <= atIndex || atIndex <= 0 || fieldSpaceIndex != -1 ||
                            dotIndex <= 0)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }



        public static string AppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so the path is unescaped (turning %20 back into a space)
                // before the folder is taken.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return System.IO.Path.GetDirectoryName(path);
            }
        }

        public static bool FileOrDirectoryExists(string name)
        {
            return (System.IO.Directory.Exists(name) || System.IO.File.Exists(name));
        }

        

    }
}
