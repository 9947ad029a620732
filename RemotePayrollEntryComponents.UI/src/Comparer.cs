/*
 * Compares and copies object property values by reflection, so that edited model objects can be
 * checked against, and merged into, other instances. HasChanged is the core comparison: empty
 * strings count as null, and values of different types are converted before the equality check.
 * CopyObject and MatchingObject walk the writable properties of the source's type. They recurse
 * into properties named in subProperties, skip those in ignoreProperties, and apply the same two
 * lists at every depth. CopyEmployee and MatchingEmployeeObject supply default lists for an
 * Employee graph. CopyEmployee rebuilds the PeriodData lists and the shared parental list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI
{
    class Comparer
    {
        /// <summary>
        /// Resolves the same dotted path on both objects through GetObjectValue before comparing. A
        /// missing property or a null link along the path yields null on that side.
        /// </summary>
        public static bool HasChanged(object source, object destination, string propertyName)
        {
            object objSource = GetObjectValue(source, propertyName);
            object objDestination = GetObjectValue(destination, propertyName);

            return HasChanged(objSource, objDestination);
        }

        /// <summary>
        /// Returns true if two objects are not same, and false if two objects are same
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public static bool HasChanged(object source, object destination)
        {
            // Worked cases: "" against null becomes null against null and gives false; boxed int 5
            // against decimal 5.0m converts 5.0m to int and gives false.
            bool result = false;

            //-- Convert empty string to null ("" == null)
            object srcObj = source;
            object dataObj = destination;

            if (source != null && source is string && ((string)source).Length == 0)
                srcObj = null;

            if (destination != null && destination is string && ((string)destination).Length == 0)
                dataObj = null;

            // Any class-typed destination, including a string, is probed for a property named
            // ProductId (matched case-insensitively). When that property holds a non-null value,
            // the comparison uses it in place of the destination object itself.
            if (dataObj != null && dataObj.GetType().IsClass)
            {
                object prodID = GetObjectValue(dataObj, "ProductId");
                if (prodID != null)
                    dataObj = prodID;
            }

            // This is a reference comparison on object, so two boxed values are never equal here.
            // Value types always fall through to the typed checks below.
            if (srcObj != dataObj)
            {
                if (srcObj == null || dataObj == null)
                {
                    result = true;
                }
                else if (source.GetType() == destination.GetType())
                {
                    result = !srcObj.Equals(dataObj);
                }
                else
                {
                    Type t = srcObj.GetType();
                    // For an enum source, the enum's number is compared with the destination
                    // converted to Int32. For example, an enum member with value 2 against the int
                    // 2 gives no change.
                    if (t.IsEnum)
                    {
                        result = !((int)srcObj).Equals(Convert.ToInt32(dataObj));
                    }
                    else
                    {
                        // Convert.ChangeType can throw if the destination cannot be converted to
                        // the source type, and nothing here catches it.
                        result = !srcObj.Equals(Convert.ChangeType(dataObj, t));
                    }
                }
            }

            return result;
        }

        public static bool IsSame(object source, object destination, string propertyName)
        {
            return !HasChanged(source, destination, propertyName);
        }

        public static bool IsSame(object source, object destination)
        {
            return !HasChanged(source, destination);
        }

        /// <summary>
        /// Copy all of sub properties
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="ignoreProperties"></param>
        /// <param name="subProperties"></param>
        public static void CopyEmployee(Employee source, Employee destination, string[] ignoreProperties = null, string[] subProperties = null)
        {
            // The list items are copied flat: only change-tracking properties are skipped and
            // nothing is recursed into.
            string[] ignoreSubProperties = new[] { "IsChanged", "PropertiesThatHaveChanged" };

            if(ignoreProperties == null)
            {
                // PeriodData and SharedParentalDetails are excluded from the reflective pass
                // because their lists are rebuilt below. The ignore list reaches every nested
                // level, so SharedParentalDetails is skipped inside StatutoryDetails as well.
                ignoreProperties = new[] { "PeriodData", "IsChanged", "PropertiesThatHaveChanged", "SharedParentalDetails" };
            }

            if (subProperties == null)
            {
                subProperties = new[] { "BasicDetails", "EmploymentDetails", "BankDetails", "StatutoryDetails",
                "WorkingPatterns","AdoptionDetails", "MaternityDetails", "PaternityDetails","SickDetails",
                "PaternityAdoptionDetails" };
            }
             

            // Sub-objects are copied into the destination's existing instances rather than
            // replaced.
            Comparer.CopyObject(source, destination, ignoreProperties, subProperties);
            // Each PeriodData list is replaced with freshly built item copies. A null source list
            // sets the destination list to null. destination.PeriodData must already exist.
            destination.PeriodData.Adjustments = Comparer.CopyList(source.PeriodData.Adjustments, ignoreSubProperties);
            destination.PeriodData.Holidays = Comparer.CopyList(source.PeriodData.Holidays, ignoreSubProperties);
            destination.PeriodData.Hours = Comparer.CopyList(source.PeriodData.Hours, ignoreSubProperties);
            destination.PeriodData.Salaries = Comparer.CopyList(source.PeriodData.Salaries, ignoreSubProperties);
            destination.PeriodData.Sickness = Comparer.CopyList(source.PeriodData.Sickness, ignoreSubProperties);
            destination.PeriodData.StatPayments = Comparer.CopyList(source.PeriodData.StatPayments, ignoreSubProperties);

            // A missing source list leaves the destination's shared parental list
            // untouched rather than clearing it.
            if(source.StatutoryDetails != null && source.StatutoryDetails.SharedParentalDetails != null)
            {
                destination.StatutoryDetails.SharedParentalDetails = Comparer.CopyList(source.StatutoryDetails.SharedParentalDetails, ignoreSubProperties);
            }
        }

        /// <summary>
        /// Builds a new list of new T instances, each filled by CopyObject, so the result shares no
        /// items with the source. Returns null for a null source and an empty list for an empty
        /// one.
        /// </summary>
        private static List<T> CopyList<T>(List<T> sourceList, string[] ignoreProperties = null)
        {
            List<T> destList = null;

            if (sourceList != null)
            {
                destList = new List<T>();

                foreach (var src in sourceList)
                {
                    // T needs a public parameterless constructor; otherwise CreateNewObject
                    // returns default(T).
                    var destItem = CreateNewObject<T>();
                    Comparer.CopyObject(src, destItem, ignoreProperties);
                    destList.Add(destItem);
                }
            }

            return destList;
        }

        /// <summary>
        /// Create new instance
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T CreateNewObject<T>()
        {
            try
            {
                // GetConstructor returns null when no public parameterless constructor exists; the
                // resulting exception lands in the catch below.
                return (T)typeof(T).GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
            }
            catch
            {
                return default(T);
            }
        }


        /// <summary>
        /// Copy source properties to destination
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="ignoreProperties"></param>
        public static void CopyObject(object source, object destination, string[] ignoreProperties = null, string[] subProperties = null)
        {
            if (ignoreProperties == null)
                ignoreProperties = new string[] { };

            if (subProperties == null)
                subProperties = new string[] { };

            // Only properties with a setter on the source type are visited, including those named
            // in subProperties.
            foreach (PropertyInfo pi in source.GetType().GetProperties().Where(pi => pi.CanWrite))
            {
                if (!ignoreProperties.Contains(pi.Name))
                {
                    object srcVal = source.GetType().GetProperty(pi.Name).GetValue(source, null);
                    object dest = destination.GetType().GetProperty(pi.Name).GetValue(destination, null);

                    // A sub-property is copied into the destination's current object, not
                    // assigned. If that copy throws, for example because the destination side is
                    // null, the whole property is skipped.
                    if (subProperties.Contains(pi.Name))
                    {
                        try
                        {
                            if (srcVal != null)
                            {
                                Comparer.CopyObject(srcVal, dest, ignoreProperties, subProperties);
                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Writes only when HasChanged reports a difference. Values that compare
                        // equal, such as "" and null, leave the destination untouched.
                        if (Comparer.HasChanged(srcVal, dest))
                        {
                            pi.SetValue(destination, srcVal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares an employee object with another employee object
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="ignoreProperties"></param>
        /// <param name="subProperties"></param>
        public static bool MatchingEmployeeObject(object source, object destination, string[] ignoreProperties = null, string[] subProperties = null)
        {
            if (ignoreProperties == null)
            {
                // Unlike CopyEmployee, SharedParentalDetails is not ignored here; it is recursed
                // into as a sub-property.
                ignoreProperties = new string[] { "PeriodData", "IsChanged", "PropertiesThatHaveChanged" };
            }

            if (subProperties == null)
            {

                subProperties = new string[] { "BasicDetails", "EmploymentDetails", "BankDetails", "StatutoryDetails", "StatutoryDetails",
                "AdoptionDetails", "MaternityDetails", "PaternityDetails", "SharedParentalDetails", "SickDetails",
                "PaternityAdoptionDetails" };
            }


            return Comparer.MatchingObject(source, destination, ignoreProperties, subProperties);
        }

        /// <summary>
        /// Return true if all source and destination properties are matching(equal)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="ignoreProperties"></param>
        /// <param name="subProperties"></param>
        /// <returns></returns>
        public static bool MatchingObject(object source, object destination, string[] ignoreProperties = null, string[] subProperties = null)
        {
            if (ignoreProperties == null)
                ignoreProperties = new string[] { };

            if (subProperties == null)
                subProperties = new string[] { };

            // Returns false at the first differing leaf property, depth-first in reflection order.
            // Nested objects on the source side must be non-null, because the recursive call reads
            // their type.
            foreach (PropertyInfo pi in source.GetType().GetProperties().Where(pi => pi.CanWrite))
            {
                if (!ignoreProperties.Contains(pi.Name))
                {
                    object srcVal = source.GetType().GetProperty(pi.Name).GetValue(source, null);
                    object dest = destination.GetType().GetProperty(pi.Name).GetValue(destination, null);

                    if(subProperties.Contains(pi.Name))
                    {
                        if(!MatchingObject(srcVal, dest, ignoreProperties, subProperties))
                        {
                            return false;
                        }    
                    }
                    else
                    {
                        if (Comparer.HasChanged(srcVal, dest))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns property value extracted from the property name string delimited by "."
        /// </summary>
        /// <param name="source"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static object GetObjectValue(object source, string propertyName)
        {
            // The path is split on '.'. For example, "BasicDetails.Surname" reads BasicDetails and
            // then recurses into it for Surname.
            string[] propertyNames = propertyName.Split(new char[] { '.' });

            if (source != null)
            {
                // Names are matched case-insensitively, and the loop returns on the first match.
                // No match, or a null source, yields null.
                foreach (PropertyInfo pi in source.GetType().GetProperties().Where(pi => pi.Name.ToUpper() == propertyNames[0].ToUpper()))
                {
                    object srcVal = source.GetType().GetProperty(pi.Name).GetValue(source, null);

                    if (1 < propertyNames.Length)
                        return Comparer.GetObjectValue(srcVal, Utils.ConcatStringArray(propertyNames.Skip(1).ToArray(), "."));

                    return srcVal;
                }
            }

            return null;
        }
    }
}
