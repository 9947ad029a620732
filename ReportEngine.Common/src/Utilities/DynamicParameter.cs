/*
 * Holds named report parameters and reads their values back in typed form. DynamicParameters is an
 * ArrayList exposed to COM. Every lookup copies it into a typed List and takes the first item
 * whose Name matches, so duplicates after the first are never read. The typed getters return the
 * caller's default for a missing name and otherwise pass the stored Value to DataAccess readers.
 * DynamicParameter's constructors route through a chain of Initialise overloads to set all of its
 * fields.
 */
using AdvancedReportWriterEncryption;
using ReportEngine.Common.Database;
using ReportEngine.Common.ReportClasses.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.Utilities
{
    /// <summary>
    /// An ArrayList, so COM clients can add items. Each element must be a DynamicParameter, because
    /// ToList casts every one and throws InvalidCastException on anything else.
    /// </summary>
    [Guid("1A7EA693-EE92-4FE4-A204-8F55E22228AC")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.DynamicParameters")]
    [ComVisible(true)]
    public class DynamicParameters : ArrayList
    {
        /// <summary>
        /// Hidden from COM. Each call builds a new list, so every lookup below walks the whole
        /// collection again.
        /// </summary>
        [ComVisible(false)]
        public List<DynamicParameter> ToList()
        {
            return this.Cast<DynamicParameter>().ToList().ToList();
        }

        /// <summary>
        /// The string == comparison is ordinal and case-sensitive, and the result is null when no
        /// item matches.
        /// </summary>
        public DynamicParameter GetParameterByName(string ParamName)
        {
            return ToList().FirstOrDefault(x => x.Name == ParamName);
        }

        /// <summary>
        /// Returns default(T) when the parameter is missing, when its Value is null, or when the
        /// cast fails. For example, a boxed int 5 read as long cannot be unboxed, so the catch
        /// returns 0.
        /// </summary>
        public T GetParamValueObject<T>(string parameterName)
        {
            try
            {
                DynamicParameter parm = GetParameterByName(parameterName);
                if (parm != null)
                    if (parm.Value != null)
                        return (T)parm.Value;
                    else
                        return default(T);
                else
                {
                    return default(T);
                }
            }
            catch (Exception)
            {
                // This also catches an InvalidCastException from ToList when the list holds an
                // element that is not a parameter.
                return default(T);
            }
        }

        /// <summary>
        /// A missing name returns defaultValue directly. Otherwise the first match's Value, which
        /// may be null, goes to DataAccess.ReadDBString with the same default.
        /// </summary>
        public string GetParamValueString(string ParamName, string defaultValue)
        {
            // Unlike GetParamValueObject, these getters have no catch, so an invalid element in
            // the list throws to the caller.
            if (ToList().Count(x => x.Name == ParamName) == 0) return defaultValue;

            return DataAccess.ReadDBString(ToList().First(x => x.Name == ParamName).Value, defaultValue, true);
        }

        public int GetParamValueInteger(string ParamName, int defaultValue)
        {
            if (ToList().Count(x => x.Name == ParamName) == 0) return defaultValue;

            return DataAccess.ReadDBInteger(ToList().First(x => x.Name == ParamName).Value, defaultValue);
        }

        public double GetParamValueDouble(string ParamName, double defaultValue)
        {
            if (ToList().Count(x => x.Name == ParamName) == 0) return defaultValue;

            return DataAccess.ReadDBDouble(ToList().First(x => x.Name == ParamName).Value, defaultValue);
        }

        public bool GetParamValueBool(string ParamName, bool defaultValue)
        {
            if (ToList().Count(x => x.Name == ParamName) == 0) return defaultValue;


            return DataAccess.ReadDBBool(ToList().First(x => x.Name == ParamName).Value, defaultValue);
        }
    }

    /// <summary>
    /// A single parameter: its current Value, a fallback DefaultValue, optional MinValue, MaxValue
    /// and ValueRange, and flags for default handling and for blank or null values.
    /// </summary>
    [Guid("5E3B8332-809C-4B54-A22A-5C89722E0E20")]

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.DynamicParameter")]
    public class DynamicParameter
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Reads the runtime type of Value, so it throws NullReferenceException while Value is
        /// null.
        /// </summary>
        public Type Type
        {
            get { return Value.GetType(); }
        }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public ArrayList ValueRange { get; set; }

        public object DefaultValue { get; set; }

        public string ParmType { get; set; }

        public bool UseDefaults { get; set; }

        public bool CanOverwriteDefaults { get; set; }

        /// <summary>
        /// Every Initialise overload resets this to false, and nothing in this class sets it to
        /// true.
        /// </summary>
        public bool WasAmmended { get; set; }

        public bool WasUseDefaultTicked { get; set; }

        public bool AllowBlankValue { get; set; }

        public bool AllowNullValue { get; set; }

        /// <summary>
        /// Sets empty strings for value and default, boxed int 0 for MinValue and MaxValue, and an
        /// empty ValueRange.
        /// </summary>
        public DynamicParameter()
            : this("", "", "", "", 0, 0, new ArrayList())
        {
        }

        public DynamicParameter(string name, string description, object value, object defaultValue)
            : this(name, description, value, defaultValue, 0, 0, new ArrayList())
        {
        }

        public DynamicParameter(string name, string description, object value, object defaultValue, object minValue, object maxValue, ArrayList valueRange)
        {
            this.Initialise(name, description, value, defaultValue, minValue, maxValue, valueRange);
        }

        /// <summary>
        /// valueRange defaults to null and is stored as is. MinValue and MaxValue become 0, and
        /// blank and null values are disallowed.
        /// </summary>
        public DynamicParameter(string name, string description, string parmType, object value, object defaultValue, bool useDefaults, bool canOverwriteDefaults, ArrayList valueRange = null)
        {
            this.Initialise(name, description, parmType, value, defaultValue, valueRange, useDefaults, canOverwriteDefaults);
        }

        /// <summary>
        /// The only constructor that sets AllowBlankValue and AllowNullValue, which default to true
        /// here. Every other constructor and overload leaves them false.
        /// </summary>
        public DynamicParameter(string name, string description, string parmType, object value, object defaultValue, object minValue, object maxValue, bool useDefaults, bool canOverwriteDefaults, ArrayList valueRange = null, bool allowBlankValue = true, bool allowNullValue = true)
        {
            this.Initialise(name, description, parmType, value, defaultValue, minValue, maxValue, valueRange, useDefaults, canOverwriteDefaults, allowBlankValue, allowNullValue);
        }

        /// <summary>
        /// The constructors never call this overload. ParmType becomes empty, defaults are off, and
        /// ValueRange is a fresh empty list.
        /// </summary>
        public void Initialise(string name, string description, object value, object defaultValue)
        {
            int minValue = 0;
            int maxValue = 0;
            string parmType = "";
            bool useDefaults = false;
            bool canOverwriteDefaults = false;
            Initialise(name, description, parmType, value, defaultValue, minValue, maxValue, new ArrayList(), useDefaults, canOverwriteDefaults);
        }

        public void Initialise(string name, string description, object value, object defaultValue, object minValue, object maxValue, ArrayList valueRange)
        {
            string parmType = "";
            bool useDefaults = false;
            bool canOverwriteDefaults = false;
            Initialise(name, description, parmType, value, defaultValue, minValue, maxValue, valueRange, useDefaults, canOverwriteDefaults);
        }

        public void Initialise(string name, string description, string parmType, object value, object defaultValue, ArrayList valueRange, bool useDefaults, bool canOverwriteDefaults)
        {
            int minValue = 0;
            int maxValue = 0;
            Initialise(name, description, parmType, value, defaultValue, minValue, maxValue, valueRange, useDefaults, canOverwriteDefaults);
        }

        /// <summary>
        /// Every shorter overload ends here. It clears WasAmmended, starts WasUseDefaultTicked
        /// equal to useDefaults, and forces AllowBlankValue and AllowNullValue to false.
        /// </summary>
        public void Initialise(string name, string description, string parmType, object value, object defaultValue, object minValue, object maxValue, ArrayList valueRange, bool useDefaults, bool canOverwriteDefaults)
        {
            this.Name = name;
            this.Description = description;
            this.ParmType = parmType;
            this.Value = value;
            this.DefaultValue = defaultValue;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.ValueRange = valueRange;
            this.UseDefaults = useDefaults;
            this.CanOverwriteDefaults = canOverwriteDefaults;
            this.WasAmmended = false;
            this.WasUseDefaultTicked = useDefaults;
            this.AllowBlankValue = false;
            this.AllowNullValue = false;

        }

        /// <summary>
        /// Makes the same assignments as the ten-argument overload, but takes the blank and null
        /// flags from the caller instead of forcing them to false.
        /// </summary>
        public void Initialise(string name, string description, string parmType, object value, object defaultValue, object minValue, object maxValue, ArrayList valueRange, bool useDefaults, bool canOverwriteDefaults, bool allowBlankValue, bool allowNullValue)
        {
            this.Name = name;
            this.Description = description;
            this.ParmType = parmType;
            this.Value = value;
            this.DefaultValue = defaultValue;
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            this.ValueRange = valueRange;
            this.UseDefaults = useDefaults;
            this.CanOverwriteDefaults = canOverwriteDefaults;
            this.WasAmmended = false;
            this.WasUseDefaultTicked = useDefaults;
            this.AllowBlankValue = allowBlankValue;
            this.AllowNullValue = allowNullValue;

        }

    }
}
