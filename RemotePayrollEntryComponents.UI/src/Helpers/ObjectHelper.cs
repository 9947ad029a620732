/*
 * Extension method that reads a dotted property path such as "A.B" by reflection, moving one
 * public property per segment.
 */
using System;
using System.Reflection;

namespace RemotePayrollEntryComponents.UI.Helpers {
    public static class ObjectHelper {
        public static object GetDeepPropertyValue(this object obj, string propName) {
            string[] nameParts = propName.Split('.');
            // A single name skips the null checks, so a null object or missing property throws
            // instead of returning null.
            if (nameParts.Length == 1)
                return obj.GetType().GetProperty(propName).GetValue(obj, null);
            foreach (string part in nameParts) {
                if (obj == null) { return null; }
                Type type = obj.GetType();
                PropertyInfo info = type.GetProperty(part);
                if (info == null) { return null; }
                obj = info.GetValue(obj, null);
            }
            return obj;
        }
    }
}
