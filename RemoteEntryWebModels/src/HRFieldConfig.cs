/*
 * Stores, for each field type, whether that field syncs from HR to payroll and from payroll to HR.
 * HRFieldConfigs keeps these settings in a list with at most one entry per type when updates go
 * through UpdateFieldConfig. Lookups and updates can use the enum value or its description text,
 * which enums.GetValueFromDescription resolves back to the value. COM callers see the list as an
 * ArrayList copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("DBA89202-C3DD-4927-9BB7-9A0BAD598A73"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRFieldConfig
    {
        public FieldSelectionConfigType FieldType { get; set; }
        public bool HRtoPayroll { get; set; }
        public bool PayrolltoHR { get; set; }

        /// <summary>
        /// Returns the field type's DescriptionAttribute text, or the member name when the type has
        /// no description.
        /// </summary>
        public string Description { get { return (FieldType).DescriptionAttr(); } }

        public HRFieldConfig() { }

        public HRFieldConfig(FieldSelectionConfigType type, bool hrToPayroll, bool payrollToHR)
        {
            this.FieldType = type;
            this.HRtoPayroll = hrToPayroll;
            this.PayrolltoHR = payrollToHR;
        }
    }
    
    [Guid("8C8E597F-05F8-4D3A-9A5B-CDF1F4C7857D"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRFieldConfigs
    {
        /// <summary>
        /// Enum.GetValues sorts the values by magnitude, so Last returns the largest defined value.
        /// Cast&lt;int&gt; works only when the enum's underlying type is int, and an enum with no
        /// members makes Last throw.
        /// </summary>
        public int MaxSettingValue { get { return Enum.GetValues(typeof(FieldSelectionConfigType)).Cast<int>().Last(); } }

        public HRFieldConfigs()
        {
           Configs= new List<HRFieldConfig>();
        }
        
        /// <summary>
        /// Hidden from COM because generic lists are not COM-visible; COM callers use ConfigList
        /// instead.
        /// </summary>
        [ComVisible(false)]
        public List<HRFieldConfig> Configs { get; set; }
        
        /// <summary>
        /// Returns a new ArrayList that holds the same HRFieldConfig objects. Changing an item
        /// changes the stored config, but adding to or removing from the ArrayList does not change
        /// Configs.
        /// </summary>
        public ArrayList ConfigList {
            get
            {
                if (Configs == null) { return null; }
                return new ArrayList(Configs);
            }
        }

        /// <summary>
        /// Appends without checking for an existing entry of the same type, so calling this twice
        /// for one type stores duplicates.
        /// </summary>
        public void AddFieldConfig(FieldSelectionConfigType type, bool hrToPayroll, bool payrollToHR)
        {
            if (Configs == null) { Configs = new List<HRFieldConfig>(); }
            Configs.Add(new HRFieldConfig(type, hrToPayroll, payrollToHR));
        }

        /// <summary>
        /// Returns the first config with a matching type, or null when there is none or the list is
        /// null.
        /// </summary>
        public HRFieldConfig FieldConfigByType(FieldSelectionConfigType type)
        {
            if (Configs != null)
            {
                return Configs.FirstOrDefault(f => f.FieldType == type);
            }

            return null;
        }

        /// <summary>
        /// An unknown description throws ArgumentException from the lookup instead of returning
        /// null.
        /// </summary>
        public HRFieldConfig FieldConfigByTypeDescription(string typeDescription) { return FieldConfigByType(enums.GetValueFromDescription<FieldSelectionConfigType>(typeDescription)); }

        /// <summary>
        /// Updates the first matching config in place, or appends a new one when there is none. For
        /// example, updating a type that is not yet stored adds one entry, and a second update
        /// changes that entry instead of adding another.
        /// </summary>
        public void UpdateFieldConfig(FieldSelectionConfigType type, bool hrToPayroll, bool payrollToHR)
        {
            if (Configs != null)
            {
                var config = Configs.FirstOrDefault(f => f.FieldType == type);

                if (config != null)
                {
                    config.HRtoPayroll = hrToPayroll;
                    config.PayrolltoHR = payrollToHR;
                }
                else
                {
                    AddFieldConfig(type, hrToPayroll, payrollToHR);
                }
            }
            else
            {
                AddFieldConfig(type, hrToPayroll, payrollToHR);
            }
        }

        /// <summary>
        /// Resolves the description to an enum value before updating, so an unknown description
        /// throws ArgumentException and nothing changes.
        /// </summary>
        public void UpdateFieldConfigByDesc(string typeDesc, bool hrToPayroll, bool payrollToHR) { UpdateFieldConfig(enums.GetValueFromDescription<FieldSelectionConfigType>(typeDesc), hrToPayroll, payrollToHR); }
    }
}
