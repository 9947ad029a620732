/*
 * Merges employee records fetched earlier ("original") with newer copies ("updated"), matching
 * them by EID. An original is kept and overwritten only when its updated partner differs in at
 * least one writable property. Every other original is removed from the list. Reflection handles
 * the comparison and the copying, so any writable property a model gains is covered without
 * changing this code. Four public resolvers apply the same pattern to the whole employee, or to
 * its basic, employment or bank details. Each resolver changes the list passed in and returns that
 * same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RemoteEntryPayrollModule
{
    public static class ConflictManagement
    {
        /// <summary>
        /// Walks every writable property and records each difference on
        /// employee.PropertiesThatHaveChanged, which the method creates if it is null. Unlike
        /// HasChanges, it keeps going after the first difference. For example, source Surname
        /// "Smith" against destination "Smyth" adds "Surname S:Smith, D:Smyth" and makes the result
        /// true.
        /// </summary>
        private static bool DataChanged<T>(ref RemoteEntryWebModels.Employee employee, T destination, T source, string[] propertiesToIgnore)
            where T : RemoteEntryWebModels.ChangeTrackingBase
        {
            bool valuesChanged = false;
            // The properties come from the source's runtime type, so properties declared on a
            // derived model are compared as well.
            foreach (var item in source.GetType().GetProperties().Where(pi => pi.CanWrite))
            {
                if (propertiesToIgnore.Contains(item.Name))
                    continue;

                var sVal = item.GetValue(source, null);

                // A null source value counts as "not supplied", so a null in the update can never
                // show up as a change.
                if (sVal == null) continue;

                var dVal = item.GetValue(destination, null);

                // The static object.Equals compares boxed value types and strings by value, so an
                // int of 5 on both sides counts as equal.
                if (Equals(sVal, dVal)) continue;

                if (employee.PropertiesThatHaveChanged == null)
                {
                    employee.PropertiesThatHaveChanged = new List<string>();
                }
                employee.PropertiesThatHaveChanged.Add(item.Name + " S:" + (sVal == null ? "NULL" : sVal) + ", D:" + (dVal == null ? "NULL" : dVal));

                valuesChanged = true;
            }

            return valuesChanged;
        }

        /// <summary>
        /// Uses the same rules as DataChanged (ignored names are skipped, null source values are
        /// skipped), but records nothing and returns true at the first difference.
        /// </summary>
        private static bool HasChanges<T>(T destination, T source, string[] propertiesToIgnore)
            where T : RemoteEntryWebModels.ChangeTrackingBase
        {
            foreach (var item in source.GetType().GetProperties().Where(pi => pi.CanWrite))
            {
                if (propertiesToIgnore.Contains(item.Name))
                    continue;

                var sVal = item.GetValue(source, null);

                if (sVal == null) continue;

                var dVal = item.GetValue(destination, null);

                if (!Equals(sVal, dVal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies every writable property whose source value is not null, including names such as
        /// EID. This is wider than what the comparison looks at.
        /// </summary>
        private static void CopyChanges<T>(T destination, T source)
            where T : RemoteEntryWebModels.ChangeTrackingBase
        {
            // Copies every non-null source value into the destination, so a null in the update
            // leaves the destination's existing value in place.
            foreach (var item in source.GetType().GetProperties().Where(pi => pi.CanWrite))
            {
                var value = source.GetType().GetProperty(item.Name).GetValue(source, null);
                if (value == null) continue;
                item.SetValue(destination, value);
            }
        }

        /// <summary>
        /// Here the change log is written to the updated employee. The three detail resolvers write
        /// it to the original instead.
        /// </summary>
        public static List<RemoteEntryWebModels.Employee> ResolveEmployeeConflicts(List<RemoteEntryWebModels.Employee> originalEmployees, List<RemoteEntryWebModels.Employee> updatedEmployees)
        {
            string[] propertiesToIgnore = new[] { "EID"};
            // Runs from the end of the list to the start, so removing the current item does not
            // shift the items still to be visited.
            for (var i = originalEmployees.Count - 1; i >= 0; i--)
            {
                var originalEmployee = originalEmployees[i];
                // If the update holds two entries with the same EID, only the first one is used.
                // An original with no match is removed.
                var updatedEmployee = updatedEmployees.FirstOrDefault(ee => ee.EID == originalEmployee.EID);

                // DataChanged is called with the original as destination and the update as source,
                // and CopyChanges copies in that same direction. Originals that have no match or
                // no differences fall through to the removal.
                if (updatedEmployee != null && DataChanged(ref updatedEmployee, originalEmployee, updatedEmployee, propertiesToIgnore))
                {
                    CopyChanges(originalEmployee, updatedEmployee);
                }
                else
                {
                    // Remove
                    originalEmployees.Remove(originalEmployee);
                }
            }

            // Returns the list that was passed in, now holding only the overwritten originals.
            return originalEmployees;
        }

        public static List<RemoteEntryWebModels.Employee> ResolveEmployeeBasicDetailsConflicts(List<RemoteEntryWebModels.Employee> originalEmployees, List<RemoteEntryWebModels.Employee> updatedEmployees)
        {
            string[] propertiesToIgnore = new[] { "EID" };
            for (var i = originalEmployees.Count - 1; i >= 0; i--)
            {
                var originalEmployee = originalEmployees[i];
                var updatedEmployee = updatedEmployees.FirstOrDefault(ee => ee.EID == originalEmployee.EID);
                
                // Check one of them wasnt null, and if so, was it updated.
                if (originalEmployee.BasicDetails == null)
                    originalEmployee.BasicDetails = new RemoteEntryWebModels.EmployeeBasicDetails();

                // The original's BasicDetails is filled in beforehand, so the comparison never
                // reads a null destination. An update whose BasicDetails is null causes the
                // original to be removed.
                if (updatedEmployee != null && updatedEmployee.BasicDetails != null && DataChanged(ref originalEmployee, originalEmployee.BasicDetails, updatedEmployee.BasicDetails, propertiesToIgnore))
                {
                    CopyChanges(originalEmployee.BasicDetails, updatedEmployee.BasicDetails);
                }
                else
                {
                    // Remove - Doesnt need updating.
                    originalEmployees.Remove(originalEmployee);
                }
            }

            return originalEmployees;
        }

        /// <summary>
        /// Works like the basic-details resolver, but on EmploymentDetails. A missing
        /// EmploymentDetails on the original is created empty before the comparison.
        /// </summary>
        public static List<RemoteEntryWebModels.Employee> ResolveEmployeeEmploymentDetailsConflicts(List<RemoteEntryWebModels.Employee> originalEmployees, List<RemoteEntryWebModels.Employee> updatedEmployees)
        {
            string[] propertiesToIgnore = new[] { "EID" };
            for (var i = originalEmployees.Count - 1; i >= 0; i--)
            {
                var originalEmployee = originalEmployees[i];
                var updatedEmployee = updatedEmployees.FirstOrDefault(ee => ee.EID == originalEmployee.EID);

                // Check one of them wasnt null, and if so, was it updated.
                if (originalEmployee.EmploymentDetails == null)
                    originalEmployee.EmploymentDetails = new RemoteEntryWebModels.EmployeeEmploymentDetails();

                if (updatedEmployee != null && updatedEmployee.EmploymentDetails != null && DataChanged(ref originalEmployee, originalEmployee.EmploymentDetails, updatedEmployee.EmploymentDetails, propertiesToIgnore))
                {
                    CopyChanges(originalEmployee.EmploymentDetails, updatedEmployee.EmploymentDetails);
                }
                else
                {
                    // Remove - Doesnt need updating.
                    originalEmployees.Remove(originalEmployee);
                }
            }

            return originalEmployees;
        }

        /// <summary>
        /// Works like the basic-details resolver, but on BankDetails. The change log lands on the
        /// original employee.
        /// </summary>
        public static List<RemoteEntryWebModels.Employee> ResolveEmployeeBankDetailsConflicts(List<RemoteEntryWebModels.Employee> originalEmployees, List<RemoteEntryWebModels.Employee> updatedEmployees)
        {
            string[] propertiesToIgnore = new[] { "EID" };
            for (var i = originalEmployees.Count - 1; i >= 0; i--)
            {
                var originalEmployee = originalEmployees[i];
                var updatedEmployee = updatedEmployees.FirstOrDefault(ee => ee.EID == originalEmployee.EID);
                
                // Check one of them wasnt null, and if so, was it updated.
                if (originalEmployee.BankDetails == null)
                    originalEmployee.BankDetails = new RemoteEntryWebModels.EmployeeBankDetails();

                if (updatedEmployee != null && updatedEmployee.BankDetails != null && DataChanged(ref originalEmployee, originalEmployee.BankDetails, updatedEmployee.BankDetails, propertiesToIgnore))
                {
                    CopyChanges(originalEmployee.BankDetails, updatedEmployee.BankDetails);
                }
                else
                {
                    // Remove - Doesnt need updating.
                    originalEmployees.Remove(originalEmployee);
                }
            }

            return originalEmployees;
        }

    }
}
