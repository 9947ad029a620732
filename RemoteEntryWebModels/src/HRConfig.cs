/*
 * Holds which HR data sections may flow in each direction between HR and payroll. It keeps one set
 * of boolean flags for each direction. The base class reads and writes these flags by name through
 * reflection, so callers such as COM clients can toggle sections with display labels instead of
 * typed properties.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using RemoteEntryWebModels.HRConfiguration;

namespace RemoteEntryWebModels
{
    [Guid("8B2E9542-D6F2-45EC-9B04-E35586EC68CF"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRConfig
    {
        public IHRConfigSection SectionsFromHRtoPayroll { get; set; }

        public IHRConfigSection SectionsFromPayrolltoHR { get; set; }

        public HRConfig()
        {
            // Both directions start with an instance, so neither section is null after
            // construction. Both classes inherit the same eight flags.
            this.SectionsFromHRtoPayroll = new HRConfigSectionsFromHRtoPayroll();
            this.SectionsFromPayrolltoHR = new HRConfigSectionsFromPayrolltoHR();
        }
    }
    
    [Guid("BC92E21E-E717-4655-A2C3-24916997D461"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRConfigSectionsFromHRtoPayroll : HRConfigSectionsFromHRtoPayrollBase { }

    [Guid("82885FF9-6800-4228-BB29-EAA23EBF4ED0"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRConfigSectionsFromPayrolltoHR : HRConfigSectionsFromHRtoPayrollBase { }

    public class HRConfigSectionsFromHRtoPayrollBase : IHRConfigSection
    {
        public bool EmployeeDetails { get; set; }

        public bool TaxNIDetails { get; set; }

        public bool P45NewStarterDetails { get; set; }

        public bool StudentLoanDetails { get; set; }

        public bool BankDetails { get; set; }

        public bool Absences { get; set; }

        public bool Pensions { get; set; }

        public bool PayInformation { get; set; }

        public void SetSection(string item, bool allow)
        {
            // Removes spaces and slashes so that a display label maps to a property name. For
            // example, "P45/New Starter Details" becomes "P45NewStarterDetails". A name that
            // matches no public property makes InvokeMember throw, and a null item throws before
            // that.
            item = item.Replace(" ", "").Replace("/", "");
            GetType().InvokeMember(item, System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, Type.DefaultBinder, this, new object[] { allow });
        }

        public void ClearAll()
        {
            // Finds the names through GetType, so bool properties added by a derived class are
            // cleared too.
            var items = GetType().GetProperties().Where(p => p.PropertyType == typeof(bool)).Select(p => p.Name).ToList();

            foreach (var item in items) { this.SetSection(item, false); }
        }

        public bool IsItemSelected(string item)
        {
            // Unlike SetSection, this matches the exact property name with no stripping of spaces
            // or slashes. An unknown name returns false instead of throwing.
            var prop = GetType().GetProperties().Where(p => p.PropertyType == typeof(bool) && p.Name == item).SingleOrDefault();
            if(prop == null) { return false; }
            return (bool)prop.GetValue(this, null);
        }

        public string[] GetAllItemsAsArray()
        {
            // Lists every bool property name. The order comes from reflection, which the runtime
            // does not guarantee.
            return GetType().GetProperties().Where(p => p.PropertyType == typeof(bool)).Select(p => p.Name).ToArray();
        }
        
        /// <summary>
        /// Reads each bool property and returns only the names whose value is true.
        /// </summary>
        public string[] GetAllSelectedItemsAsArray()
        {
            return GetType().GetProperties().Where(p => p.PropertyType == typeof(bool) && (bool)p.GetValue(this, null)).Select(p => p.Name).ToArray();
        }
    }
}
