/*
 * Applies developer overrides to a payroll held in memory. InjectDeveloperOverrides reads a JSON
 * file from a given folder, picks the data set for the requested direction, and for each employee
 * in every period collects the override entries with a matching employee code.
 * ReplacePropertiesForEmployee then resolves each property path with
 * GetPropertyFromEmployeeObject, converts the text value to the property's type and writes it,
 * recording new and previous values in the returned result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using RemoteEntryWebModels;
using System.IO;
using Newtonsoft.Json;
using RemoteEntryPayrollModule.Entities;



namespace RemoteEntryPayrollModule.Helpers
{
    public static class DeveloperHelper
    {
        const string OverrideFileName = "OverridePayrollProperties.dat";

        public static RemoteEntryWebModels.Helpers.DeveloperOverrideResult InjectDeveloperOverrides(ref Payroll payroll, string filePath, RemoteEntryWebModels.Helpers.DeveloperOverrideResult.OverrideType overrideType)
        {
            RemoteEntryWebModels.Helpers.DeveloperOverrideResult vroOverrideResult = new RemoteEntryWebModels.Helpers.DeveloperOverrideResult();

            // A missing folder, a missing file or a file that deserializes to null give null; past
            // that point any exception, malformed JSON or a direction other than Inbound included,
            // is swallowed and a result without the employee results is returned.
            if (filePath == null || filePath == "")
            {
                return null;
            }

            string overridePropsFilePath = Path.Combine(filePath, OverrideFileName);

            if (!File.Exists(overridePropsFilePath))
            {
                return null;
            }

            try
            {

                OverridePayrollProperties payrollPropsFromJson = JsonConvert.DeserializeObject<OverridePayrollProperties>(File.ReadAllText(overridePropsFilePath));
                if (payrollPropsFromJson == null)
                {
                    return null;
                }
                // normalize
                List<Employee> payrollEmployees = null;
                // Employees from all periods are flattened into one list, so an employee listed in
                // several periods is processed once per occurrence.
                IEnumerable<Employee> allPayrollEmployees = payroll.Periods.SelectMany(s => s.Employees);
                if (allPayrollEmployees != null && allPayrollEmployees.Count() > 0)
                {
                    payrollEmployees = allPayrollEmployees.ToList();                    
                }

                OverridePayrollPropertiesData propsDataGroup = payrollPropsFromJson.GetByType(overrideType);

                if (payrollEmployees != null && payrollEmployees.Count > 0)
                {
                    RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Data employeesOverRidesResults = ProcessPayrollEmployees(payrollEmployees, propsDataGroup.Employees);
                    // Results are joined under Inbound whatever overrideType was passed. Property
                    // writes happen inside ProcessPayrollEmployees before this join, so an
                    // exception there leaves the employees changed so far modified while the
                    // returned result lists none of them.
                    vroOverrideResult.JoinEmployeesResults(employeesOverRidesResults, RemoteEntryWebModels.Helpers.DeveloperOverrideResult.OverrideType.Inbound);
                }
            }
            catch (Exception)
            {
            }

            return vroOverrideResult;
        }

        private static RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Data ProcessPayrollEmployees(List<Employee> payrollEmployees, List<OverridePayrollProperties_Employees> employeesProperties)
        {
            RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Data vroOverrideResult0 = new RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Data();
            foreach (Employee payrollEmployee in payrollEmployees)
            {
                // Matching is exact, case-sensitive equality on employee code; entries sharing a
                // code have their property lists concatenated, so a property named twice is
                // written twice and the later value remains.
                IEnumerable<OverridePayrollProperties_Property> propreties = employeesProperties.Where(x => x.EmployeeCode == payrollEmployee.Code).SelectMany(s => s.Properties);
                if (propreties != null && propreties.Count() > 0)
                {
                    RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Employee dORes = ReplacePropertiesForEmployee(payrollEmployee, propreties.ToList());
                    vroOverrideResult0.AddEmployee(dORes);
                }
            }

            return vroOverrideResult0;
        }

        private static RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Employee ReplacePropertiesForEmployee(Employee payrollEmployee, List<OverridePayrollProperties_Property> employeesProperties)
        {
            // exit clause
            if (employeesProperties == null || employeesProperties.Count() == 0)
            {
                return null;
            }

            RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Employee vroOverrideResult = new RemoteEntryWebModels.Helpers.DeveloperOverrideResult.DeveloperOverrideResult_Employee(payrollEmployee);
            foreach (OverridePayrollProperties_Property prop in employeesProperties)
            {
                PropertyChangeInfo info = GetPropertyFromEmployeeObject(payrollEmployee, prop.PropertyName);
                if (info != null && info.PropInfo != null)
                {
                    if (info.PropInfo.CanWrite)
                    {
                        // Read-only properties are skipped without note. The text goes through the
                        // type's TypeConverter, for example "42" becomes 42 for an int property; a
                        // value the converter rejects throws and ends the whole run in the
                        // caller's catch.
                        object newVal = TypeDescriptor.GetConverter(info.PropInfo.PropertyType).ConvertFrom(prop.PropertyValue);
                        info.PropInfo.SetValue(info.Source, newVal, null);
                        
                        // info.Value was read before SetValue, so it holds the previous value.
                        vroOverrideResult.AddChangedPropertyInfo(prop.PropertyName, newVal, info.Value);
                    }

                }
            }

            return vroOverrideResult;
        }

        /// <summary>
        /// Follows a dotted path such as "Address.Postcode". Returns the final property, the object
        /// that owns it, and its current value, which may be null. An unknown segment or a null
        /// value before the last segment throws.
        /// </summary>
        public static PropertyChangeInfo GetPropertyFromEmployeeObject(object src, string propName)
        {
            if (src == null) throw new ArgumentException("Value cannot be null.", "src");
            if (propName == null) throw new ArgumentException("Value cannot be null.", "propName");

            string[] namesArr = propName.Split('.');
            Type srcType = src.GetType();
            PropertyInfo prop = null;
            object obj = src;
            object lastObj = src;
            
            foreach (string pName in namesArr)
            {
                lastObj = obj;
                prop = srcType.GetProperty(pName);
                obj = prop.GetValue(lastObj);

                // The next segment is looked up on the runtime type of the current value when
                // there is one, so properties declared only on a derived type still resolve; the
                // declared type is used only when the value is null.
                srcType = obj != null ? obj.GetType() : prop.PropertyType;
            }

            // For Address.Postcode the loop ends with Source set to the Address object and Value
            // to the postcode, so a caller's SetValue writes to the nested object rather than the
            // employee.
            return new PropertyChangeInfo { PropInfo = prop, Source = lastObj, Value = obj };
        }

        public static object EditProp(Employee emp)
        {
            Type type = emp.GetType();

            // Reads Forename by name through reflection and returns it boxed; nothing is changed
            // on the employee.
            var forenameProperty = type.GetProperty("Forename");

            return forenameProperty.GetValue(emp);
        }

        public static object GetPropValue(PropertyInfo prop, object obj)
        {
            // A null property yields null instead of throwing.
            if (prop == null)
            {
                return null;
            }
            return prop.GetValue(obj);
        }

    }

    public class PropertyChangeInfo
    {
        public PropertyInfo PropInfo { get; set; }
        public object Value { get; set; }
        public object Source { get; set; }

        public PropertyChangeInfo()
        {
        }
    }
}
