/*
 * Walks an object's public properties through reflection to find a property by exact name, and
 * returns the matching PropertyInfo rather than its value. Properties whose type lies outside the
 * System namespace are searched recursively, types under System.Collections are enumerated and
 * each element is searched, and all other System types are skipped. Each property checked is
 * written to the console. Exceptions thrown by getters or during recursion are swallowed, so a
 * failing branch counts as not found. ConvertToGenList hands back the list it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace RemotePayrollEntryComponents.UI
{
    public static class GetObjectProperties
    {
        //http://stackoverflow.com/questions/7643038/how-to-help-built-in-form-validation-to-identify-certain-controls/7643114#7643114
        //http://www.codeproject.com/Tips/510324/Finding-control-by-name-in-Csharp-and-Silverlight
        //http://www.codeproject.com/Tips/481702/Finding-Control-by-it-s-name-using-recursion
        //looks for all properties looking for a lable

        public static object SearchObject(object obj, string propNameCheck)
        {
            // A null value, such as an unset property, ends that branch with no match.
            if (obj == null) return null;
            foreach (System.Reflection.PropertyInfo objProperty in obj.GetType().GetProperties())
            {
                // The comparison is exact and case-sensitive; a match found under an earlier
                // property wins over a later property at the same level, because each property's
                // subtree is searched before the next name is checked.
                if (objProperty.Name.Equals(propNameCheck))
                {
                    return objProperty;
                }

                Console.WriteLine("CHECK {0} :   {1}: {2}", obj.GetType().Name, objProperty.Name, objProperty.PropertyType.FullName);

                //check the type of property.
                if (!objProperty.PropertyType.FullName.StartsWith("System."))
                {
                    // Reading the value can throw, for example from an indexer or a failing
                    // getter; such a property is skipped.
                    try
                    {
                        object result = GetObjectProperties.SearchObject(objProperty.GetValue(obj, null), propNameCheck);
                        if (result != null) return result;
                    }
                    catch
                    {
                    }
                }
                else if (objProperty.PropertyType.FullName.StartsWith("System.Collections"))
                {
                    try
                    {
                        // Any enumerable collection passes this cast; a non-enumerable value
                        // throws here and is skipped by the outer catch.
                        System.Collections.IEnumerable col = (System.Collections.IEnumerable)objProperty.GetValue(obj, null);
                        if (col == null )
                        {
                            try
                            {
                                object result = GetObjectProperties.SearchObject(objProperty.GetValue(obj, null), propNameCheck);
                                if (result != null) return result;
                            }
                            catch
                            {
                            }
                        }
                        // Each element is searched in turn, and the first element that yields a
                        // match ends the whole search.
                        foreach (object o in col)
                        {
                            try
                            {
                                object result = GetObjectProperties.SearchObject(o, propNameCheck);
                                if (result != null) return result;
                            }
                            catch { }
                        }

                    }
                    catch { }

                }
            }
            // Printed as a separator when nothing at this level matched.
            Console.WriteLine("-------------");
            return null;
        }

        /// <summary>
        /// Returns the same list instance it receives.
        /// </summary>
        public static List<T> ConvertToGenList<T>(List<T> lst)
        {
            return lst;
        }

    }
}
