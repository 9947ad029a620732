/*
 * Holds the module's mode enum and an extension method that turns any enum value into display
 * text, using its Description attribute when it has one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RemoteEntryPayrollModule
{
    [ComVisible(true)]
    [Guid("8BB5C8CB-633D-4491-97C1-3DA10396FB7A")]
    public static class enums
    {
        public enum ModeType
        {
            live = 1,
            fileOnly = 2
        }

        /// <summary>
        /// Looks up the field named by the value's ToString(). The value must therefore be an enum
        /// value that names a single declared member, or the field lookup finds nothing.
        /// </summary>
        public static string DescriptionAttr<T>(this T source)
        {
            var fieldInfo = source.GetType().GetField(source.ToString());

            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Falls back to the member name. ModeType.live has no Description attribute, so it
            // yields "live".
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : source.ToString();
        }

    }

}
