/*
 * Static helpers used while building export rows. GetPropValue resolves a dotted property path
 * against an object by reflection, falling back through its Member, Schedule and OptOutDetails
 * properties. ApplyFormat then turns the value into text using the format entry whose key matches
 * the column. GetLastObject walks all but the last path segment and returns the object that should
 * own the final property. The remaining members convert values for output: the assembly's folder
 * on disk, a service's short code, and null for blank strings, minimum dates and zero integers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AddInView;

namespace AddIns
{
    static class Extensions
    {
        #region Path Functions
        /// <summary>
        /// Turns the executing assembly's CodeBase, a file URI, into a local folder path.
        /// Unescaping turns a %20 in the URI back into a space before Path.GetDirectoryName strips
        /// the file name.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                var codeBase = Assembly.GetExecutingAssembly().CodeBase;
                var uriBuilder = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uriBuilder.Path);
                return Path.GetDirectoryName(path);
            }
        }
        #endregion

        /// <summary>
        /// Tries four paths in order and returns the first property found: propName itself, then
        /// Member.propName, Schedule.propName and OptOutDetails.propName, each walked from src. For
        /// propName "A.B", the first attempt reads B on src.A; if that fails, the next reads B on
        /// src.Member.A. Returns null when no attempt finds a property. It also returns null,
        /// without trying later paths, when the first property found holds null.
        /// </summary>
        public static object GetPropValue(object src, string propName)
        {
            string propertyName;
            var lastObject = GetLastObject(src, propName, out propertyName);

            if (lastObject != null)
            {
                // Falls through to the retries if the last segment is not a property of the resolved
                // object; a plain name with no dot always resolves against src itself.
                var prop = lastObject.GetType().GetProperty(propertyName);
                if (prop != null)
                    return prop.GetValue(lastObject, null);
            }
            // GetLastObject overwrites propertyName on each attempt, so each fallback looks up the
            // final segment it has just resolved.
            lastObject = GetLastObject(src, "Member" + "." + propName, out propertyName);
            if (lastObject != null)
            {
                var memberProp = lastObject.GetType().GetProperty(propertyName);
                if (memberProp != null)
                    return memberProp.GetValue(lastObject, null);
            }

            var schedule = GetLastObject(src, "Schedule" + "." + propName, out propertyName);
            if (schedule != null)
            {
                var scheduleProp = schedule.GetType().GetProperty(propertyName);
                if (scheduleProp != null)
                    return scheduleProp.GetValue(schedule, null);
            }

            var optOutDetails = GetLastObject(src, "OptOutDetails" + "." + propName, out propertyName);
            if (optOutDetails != null)
            {
                return optOutDetails.GetType().GetProperty(propertyName).GetValue(optOutDetails, null);
            }

            return null;
        }

        /// <summary>
        /// Formats value by its runtime type, using the entry in formatList whose Key equals key.
        /// Because Formats is a struct, a missing entry gives a default with null Value and Length,
        /// and each type then falls back to its plain ToString. DateTime.MinValue, and any type
        /// other than DateTime, int, bool, double and string, yield an empty string. Any exception
        /// lands in the catch, which formats without a format string and without truncation. That
        /// includes the exception FirstOrDefault throws when formatList is null.
        /// </summary>
        public static string ApplyFormat(object value, List<Formats<string, string, string>> formatList, string key, bool blankField)
        {
            string retString = "";

            try
            {
                Formats<string, string, string> kvp = formatList.FirstOrDefault(x => x.Key == key);

                if (value.GetType() == typeof(DateTime))
                {
                    if ((DateTime)value != DateTime.MinValue)
                    {
                        if (kvp.Value != null)
                        {
                            // To .NET, lower-case mm means minutes, so this spelling is mapped to
                            // the month pattern dd/MM/yyyy instead of being passed through.
                            if(kvp.Value == "dd/mm/yyyy")
                            {
                                retString = ((DateTime)value).ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                retString = ((DateTime)value).ToString(kvp.Value);
                            }
                        }
                        else
                        {
                            retString = ((DateTime)value).ToString();
                        }
                    }
                }
                else if (value.GetType() == typeof(int))
                {
                    if (kvp.Value != null)
                    {
                        retString = ((int)value).ToString(kvp.Value);
                    }
                    else
                    {
                        retString = ((int)value).ToString();
                    }
                }
                else if (value.GetType() == typeof(bool))
                {
                    if (kvp.Value != null)
                    {
                        // The format holds the true and false texts separated by '/': with "Y/N",
                        // true writes Y and false writes N. With no slash, both cases get the
                        // whole string.
                        retString = (bool)value ? kvp.Value.Split('/').First() : kvp.Value.Split('/').Last();
                    }
                    else
                    {
                        retString = ((bool)value).ToString();
                    }
                }
                else if (value.GetType() == typeof(double))
                {
                    if (kvp.Value != null)
                    {
                        retString = ((double)value).ToString(kvp.Value);
                    }
                    else
                    {
                        retString = ((double)value).ToString();
                    }
                }
                else if (value.GetType() == typeof(string))
                {
                    // blankField marks a column with no source property, so the format entry's
                    // Value itself becomes the output; BuildCSV treats that text as a method name
                    // when it starts with @.
                    if (blankField)
                    {
                        retString = kvp.Value;
                    }
                    else
                    {
                        retString = (string)value;
                    }
                }
                else
                {
                    retString = "";
                }

                // Length is held as text. When it parses as an integer the result is cut to that
                // many characters, so Length "3" turns "ABCDE" into "ABC". An unparseable Length
                // leaves the text unchanged.
                if (!string.IsNullOrWhiteSpace(kvp.Length))
                {
                    int result = 0;
                    if (Int32.TryParse(kvp.Length, out result))
                    {
                        if (retString.Length > result)
                        {
                            retString = retString.Substring(0, result);
                        }
                    }
                }

                return retString;

            }
            catch
            {
                // Same type switch as above but with plain ToString. For a string it returns the
                // value passed in, which BuildCSV sends as "" for computed columns, so with no
                // format list a computed column comes out empty.
                if (value.GetType() == typeof(DateTime))
                {
                    if ((DateTime)value != DateTime.MinValue)
                    {
                        retString = ((DateTime)value).ToString();
                    }
                }
                else if (value.GetType() == typeof(int))
                {
                    retString = ((int)value).ToString();
                }
                else if (value.GetType() == typeof(bool))
                {
                    retString = ((bool)value).ToString();
                }
                else if (value.GetType() == typeof(double))
                {
                    retString = ((double)value).ToString();
                }
                else if (value.GetType() == typeof(string))
                {
                    retString = (string)value;
                }
                else
                {
                    retString = "";
                }

                return retString;
            }
        }

        #region Private Helpers

        /// <summary>
        /// For a dotted name, steps through src one property per segment except the last, which is
        /// returned in lastPropName. Returns null when the object reached is null before a segment
        /// is looked up, or when no segment matched at all. A name without a dot returns src
        /// unchanged, so the caller looks up the whole name on src.
        /// </summary>
        private static object GetLastObject(object src, string propName, out string lastPropName)
        {
            if (propName.Contains("."))
            {
                var currentObject = src;
                var segments = propName.Split('.').ToList();
                lastPropName = segments[segments.Count - 1];
                bool found = false;
                foreach (var segment in segments.Take(segments.Count - 1))
                {
                    if (currentObject == null)
                        return null;
                    // ToDictionary reads the value of every property of the current object, not
                    // just the matching one, before any names are compared.
                    foreach (var kvp in currentObject.GetType().GetProperties().ToDictionary(p => p, p => p.GetValue(currentObject, null)))
                    {
                        if (kvp.Key.Name == segment)
                        {
                            currentObject = kvp.Value;
                            found = true;
                            break;
                        }
                    }
                }

                return found ? currentObject : null;
            }
            else
            {
                lastPropName = propName;
                return src;
            }
        }
        #endregion

        /// <summary>
        /// Gives the short code that BuildCSV compares with the Value of a mapping file's final
        /// entry; a service with no code, such as enmCheckProcessingStatus, gives an empty string.
        /// </summary>
        public static string WebserviceToShortDesc(WebService service)
        {
            switch(service)
            {
                case WebService.enmLeavers:
                    return "LW";
                case WebService.enmMemberEnrolment:
                    return "ADW";
                case WebService.enmUpdateContributions:
                    return "WC";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Whitespace-only input counts as blank, just like null and empty input.
        /// </summary>
        public static string NullBlankStrings(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return null;
            }
            return input;
        }

        /// <summary>
        /// DateTime.MinValue serves as the no-date marker, as it does in ApplyFormat.
        /// </summary>
        public static DateTime? NullBlankDates(DateTime input)
        {
            if (input == DateTime.MinValue)
            {
                return null;
            }
            return input;
        }

        /// <summary>
        /// Writes year-month-day text with dashes; null stays null.
        /// </summary>
        public static string FormatNullableDate(DateTime? date)
        {
            if (date.HasValue)
            {
                return date.Value.ToString("yyyy-MM-dd");
            }
            return null;
        }

        /// <summary>
        /// Zero is treated as no value and returns null; any other value uses the current culture's
        /// ToString.
        /// </summary>
        public static string NullZeroInt(int value)
        {
            if (value == 0)
            {
                return null;
            }
            return value.ToString();
        }
    }
}
