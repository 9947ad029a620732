/*
 * Collects, per transfer direction, which employee properties were overwritten and with what
 * values. InBound and OutBound each hold a list of groups. Each group holds employees keyed by
 * code, forename and surname, and each employee carries property changes with original and new
 * values. AddEmployee merges a repeated employee into its existing entry, while
 * JoinEmployeesResults appends a whole group without merging.
 */
namespace RemoteEntryWebModels.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    public class DeveloperOverrideResult
    {
        public DeveloperOverrideResult()
        {
            // Both lists start empty so the Add methods work on a new instance; the setters can
            // still set null, which the Has properties treat as empty.
            this.InBound = new List<DeveloperOverrideResult_Data>();
            this.OutBound = new List<DeveloperOverrideResult_Data>();
        }

        public List<DeveloperOverrideResult_Data> InBound { get; set; }

        public List<DeveloperOverrideResult_Data> OutBound { get; set; }

        public bool HasInboundData
        {
            get
            {
                if (this.InBound == null || this.InBound.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Looks only at InBound, so an instance with outbound entries but no inbound ones still
        /// reports empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (this.HasInboundData == true)
                {
                    return false;
                }

                return true;
            }
        }

        public bool HasOutBoundData
        {
            get
            {
                if (this.OutBound == null || this.OutBound.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// InBound and its alias Inbound share one value, so both return the inbound list; null
        /// comes back only for a value outside the enum.
        /// </summary>
        public List<DeveloperOverrideResult_Data> GetByOverrideType(OverrideType type)
        {
            if (type == OverrideType.InBound)
            {
                return this.InBound;
            }
            else if (type == OverrideType.OutBound)
            {
                return this.OutBound;
            }

            return null;
        }

        /// <summary>
        /// Appends the group as given, without checking for employees already present.
        /// </summary>
        public void JoinEmployeesResults(DeveloperOverrideResult_Data data, OverrideType type)
        {
            this.GetByOverrideType(type).Add(data);
        }

        public void AddEmployee(OverrideType type, DeveloperOverrideResult_Employee employee)
        {
            List<DeveloperOverrideResult_Data> currentResults;

            if (type == OverrideType.InBound)
            {
                currentResults = this.InBound;
            }
            else
            {
                currentResults = this.OutBound;
            }

            // Searches the employees of every group, not just one, and matches only when code,
            // forename and surname are all equal.
            var existDataObject = currentResults
                   .SelectMany(s => s.Employees)
                   .Where(x => x.code == employee.code && x.Forname == employee.Forname && x.Surname == employee.Surname);
            // The merge needs at most one match, because SingleOrDefault throws when several
            // match. Merging here instead of adding keeps that true for entries added by this
            // method. For example, two calls for code E1, Ann Lee leave one group whose single
            // employee holds the properties from both calls.
            if (existDataObject != null && existDataObject.Count() > 0)
            {
                // Add to existing Employee
                existDataObject.SingleOrDefault().Properties.AddRange(employee.Properties);
            }
            else
            {
                // Add New employee
                var newObj = new DeveloperOverrideResult_Data(); // list
                // Each new employee gets its own group, so the list grows by one group per
                // distinct employee.
                newObj.Employees.Add(employee);

                currentResults.Add(newObj);
            }
        }

        public class DeveloperOverrideResult_Data
        {
            public DeveloperOverrideResult_Data()
            {
                this.Employees = new List<DeveloperOverrideResult_Employee>();
            }

            public List<DeveloperOverrideResult_Employee> Employees { get; set; }

            /// <summary>
            /// Same merge as the outer AddEmployee, but limited to this group's list.
            /// </summary>
            public void AddEmployee(DeveloperOverrideResult_Employee employee)
            {
                // See if there is an element that already exists with that code

                var existDataObject = this.Employees.Where(x => x.code == employee.code && x.Forname == employee.Forname && x.Surname == employee.Surname);
                if (existDataObject != null && existDataObject.Count() > 0)
                {
                    // Add to existing Employee
                    existDataObject.SingleOrDefault().Properties.AddRange(employee.Properties);
                }
                else
                {
                    this.Employees.Add(employee);
                }
            }
        }

        public class DeveloperOverrideResult_Employee
        {
            public DeveloperOverrideResult_Employee()
            {
                this.Properties = new List<DeveloperOverrideResult_Employee_Properties>();
            }

            /// <summary>
            /// This constructor starts Properties as an empty list, so the AddRange merges in
            /// AddEmployee can use it at once.
            /// </summary>
            public DeveloperOverrideResult_Employee(Employee employee)
                : this()
            {
                // These three values form the key that both AddEmployee methods match on.
                this.code = employee.Code;
                this.Forname = employee.Forename;
                this.Surname = employee.Surname;
            }

            public string code { get; set; }

            public string Forname { get; set; }

            public string Surname { get; set; }

            public List<DeveloperOverrideResult_Employee_Properties> Properties { get; set; }

            /// <summary>
            /// The second argument is stored as NewValue and the third as OriginalValue; a
            /// Properties list set to null through its setter is recreated first.
            /// </summary>
            public void AddChangedPropertyInfo(string propertyName, object overwritePropertyType, object value)
            {
                if (this.Properties == null)
                {
                    this.Properties = new List<DeveloperOverrideResult_Employee_Properties>();
                }

                this.Properties.Add(new DeveloperOverrideResult_Employee_Properties
                {
                    PropertyName = propertyName,
                    NewValue = overwritePropertyType,
                    OriginalValue = value
                });
            }
        }

        public class DeveloperOverrideResult_Employee_Properties
        {
            public string PropertyName { get; set; }

            public object OriginalValue { get; set; }

            public object NewValue { get; set; }
        }

        /// <summary>
        /// Inbound has the same underlying value as InBound, so comparisons treat the two as equal.
        /// </summary>
        public enum OverrideType
        {
            InBound,
            OutBound,
            Inbound = InBound
        }
    }
}
