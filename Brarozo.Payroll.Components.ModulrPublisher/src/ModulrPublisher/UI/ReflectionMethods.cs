/*
 * Reflection helpers that treat strings as scalars rather than character sequences and walk dotted
 * property paths through objects and collections.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Brarozo.Payroll.Components.ModulrPublisher.UI
{
    public static class ReflectionMethods
    {
        public static bool IsNonStringEnumerable(this PropertyInfo pi)
        {
            return pi != null && pi.PropertyType.IsNonStringEnumerable();
        }

        public static bool IsNonStringEnumerable(this object instance)
        {
            return instance != null && instance.GetType().IsNonStringEnumerable();
        }

        public static bool IsNonStringEnumerable(this Type type)
        {
            if (type == null || type == typeof(string))
                return false;
            return typeof(IEnumerable).IsAssignableFrom(type);
        }

        /// <summary>
        /// Follows a dotted path such as "A.B" one property at a time; when the current value is a
        /// non-string collection, its first element stands in for it, so "Items.Name" reads the
        /// first item's Name. Returns null when any step hits null, an empty collection or a
        /// missing public property.
        /// </summary>
        public static object GetPropValue(string name, object obj)
        {
            foreach (string part in name.Split('.'))
            {
                if (obj == null) { return null; }

                if (obj.IsNonStringEnumerable())
                {
                    var toEnum = (IEnumerable)obj;
                    var enumerator = toEnum.GetEnumerator();
                    if (!enumerator.MoveNext()) return null;
                    obj = enumerator.Current;
                }

                PropertyInfo info = obj.GetType().GetProperty(part);
                if (info == null) { return null; }

                obj = info.GetValue(obj, null);
            }
            return obj;
        }
    }
}
