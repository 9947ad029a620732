/*
 * Shape of the JSON override file that DeveloperHelper deserializes: an inbound and an outbound
 * data set, each holding per-employee lists of property name and text value pairs matched by
 * employee code, plus an AllEmployees list.
 */
using System;
using System.Collections.Generic;

using RemoteEntryWebModels.Helpers;

namespace RemoteEntryPayrollModule.Entities
{
    public class OverridePayrollProperties
    {
        public OverridePayrollPropertiesData InBound { get; set; }
        public OverridePayrollPropertiesData OutBound { get; set; }

        public OverridePayrollPropertiesData GetByType(DeveloperOverrideResult.OverrideType type)
        {
            // Only Inbound is resolved; any other value, Outbound included, throws, so OutBound is
            // never returned by this method.
            if(type == DeveloperOverrideResult.OverrideType.Inbound)
            {
                return InBound;
            }
            else
            {
                throw new Exception("Unknown override Type =" + type.ToString());
            }
        }
    }

    public class OverridePayrollPropertiesData
    {
        public List<OverridePayrollProperties_Employees> Employees { get; set; }
        public List<OverridePayrollProperties_Property> AllEmployees { get; set; }
    }

    public class OverridePayrollProperties_Property
    {
        /// <summary>
        /// May be a dotted path such as Address.Postcode, followed from the employee by reflection;
        /// PropertyValue is text converted to that property's type.
        /// </summary>
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
        public object OriginalValue { get; internal set; }
    }

    public class OverridePayrollProperties_Employees
    {
        public string EmployeeCode { get; set; }
        public string EmployeeForename { get; set; }
        public string EmployeeSurname { get; set; }
        public List<OverridePayrollProperties_Property> Properties { get; set; }
    }
}
