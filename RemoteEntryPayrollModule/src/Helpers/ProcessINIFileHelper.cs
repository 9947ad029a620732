using System;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule.Helpers
{
    public static class ProcessINIFileHelper
    {
        /// <summary>
        /// Function to get the value from an INI file.
        /// G55/6 create a ini file to contain the configuration
        /// </summary>
        public static string getValue(string inifile, string key)
        {
            //gets the value of a key given from an INI based config file..
            string value = null;
            if (System.IO.File.Exists(inifile))
            {
                var file = System.IO.File.ReadAllText(inifile);
                 var allLines = file.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                 // A line matches when the text before its first "=" equals the key. If more than one line matches,
                 // SingleOrDefault throws.
                 IEnumerable<string> configInputRow = allLines.Where(x => x.Split('=')[0].Trim() == key);
                // A value is returned only when the line splits into exactly two non-empty parts
                // on "=". For example, "Url=abc" gives "abc", while "a=b=c" or "Url=" gives null.
                // The value is not trimmed.
                if (configInputRow != null && configInputRow.SingleOrDefault() != null && configInputRow.SingleOrDefault().ToString() != null && configInputRow.SingleOrDefault().ToString().Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries).Count() == 2)
                    value = configInputRow.SingleOrDefault().ToString().Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
            }
            else
            {
                throw new Exception("Ini file does not exist :- '" + inifile + "'");
            }
            return value;
        }

    }
}
