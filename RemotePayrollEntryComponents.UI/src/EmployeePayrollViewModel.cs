using System;
using System.Collections.Generic;
using RemoteEntryWebModels;
using System.Xml.Serialization;

namespace RemotePayrollEntryComponents.UI
{
    /// <summary>
    /// Holds pay values keyed by normalised pay code, plus optional "_ORIG" entries that keep the
    /// value being overwritten.
    /// </summary>
    public class EmployeePayrollViewModel : EmployeeLeaverViewModel
    {
        private Dictionary<string, object> _data;

        /// <summary>
        /// Date that the Data was last changed
        /// </summary>
        public DateTime DateChanged { get; set; }

        /// <summary>
        /// View Model for an Employee's Pay (used when uploading "Update Pay")
        /// </summary>
        /// <param name="emp"></param>
        public EmployeePayrollViewModel(Employee emp)
            : base(emp)
        {
            _data = new Dictionary<string, object>();
            // With no period data the date is DateTime.MinValue.
            DateChanged = emp.PeriodData?.DateChanged ?? new DateTime();
        }

        /// <summary>
        /// Set the value for a specified code (e.g. P01 or C|P101). If the code does not exists, then it adds it, otherwise it updates it
        /// </summary>
        /// <param name="code"></param>
        /// <param name="value"></param>
        public void SetData(string code, object value, object origValue = null, bool overWriteDefault = false)
        {
            // Keys are stored upper-case with a "P|" or "C|" prefix, so "p01" and "P|P01" name the
            // same entry; a null code throws.
            code = code.Trim().ToUpper();
            if (!code.StartsWith("P|") && !code.StartsWith("C|"))
            {
                code = "P|" + code;
            }
            if (!_data.ContainsKey(code))
            {
                _data.Add(code, value);
                // The "_ORIG" key is written only when overWriteDefault is set, and it counts
                // toward HasData.
                if (overWriteDefault)
                {
                    _data[code + "_ORIG"] = origValue;
                }
                this.IsDirty = true;
            }
            else
            {
                // An unchanged value leaves both the entry and its "_ORIG" companion as they are,
                // and does not mark the model dirty.
                if (Comparer.HasChanged(_data[code], value))
                {
                    _data[code] = value;
                    if (overWriteDefault)
                    {
                        _data[code + "_ORIG"] = origValue;
                    }
                    this.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Get the value for a specified code (e.g. P01 or C|P101)
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public object GetData(string code)
        {
            // Must normalise the code exactly as SetData does, or lookups miss stored entries.
            code = code.Trim().ToUpper();
            if (!code.StartsWith("P|") && !code.StartsWith("C|"))
            {
                code = "P|" + code;
            }
            if (_data.ContainsKey(code))
            {
                return _data[code];
            }
            // A missing code and a stored null value both return null; use Contains to tell them
            // apart.
            return null;
        }

        /// <summary>
        /// Does the data list contain the specified code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool Contains(string code)
        {
            code = code.Trim().ToUpper();
            if (!code.StartsWith("P|") && !code.StartsWith("C|"))
            {
                code = "P|" + code;
            }
            return _data.ContainsKey(code);
        }

        /// <summary>
        /// Does this employee view model have any data?
        /// </summary>
        /// <returns></returns>
        public bool HasData()
        {
            // True as soon as any code is set, even one whose value is null.
            return (0 < _data.Count);
        }
    }
}
