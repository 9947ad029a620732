/*
 * Extension helpers that convert between enum members and the text of their DescriptionAttribute,
 * and that build lists pairing each enum member with that text for display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using DaltaRen.Data.Models.Base;
using DaltaRen.Data.Interfaces;

namespace DaltaRen.UI
{
    public static class Extensions
    {
        public static T GetEnumValueFromDescription<T>(this string description)
        {
            var type = typeof(T);

            if (!type.IsEnum)
                throw new ArgumentException();

            var fields = type.GetFields();
            // Scans the enum's public fields for a DescriptionAttribute whose text equals
            // description exactly and case-sensitively. SingleOrDefault throws
            // InvalidOperationException if two members share that text, and with no match the
            // method returns default(T), whose underlying value is 0.
            var field = fields
                            .SelectMany(f => f.GetCustomAttributes(
                                typeof(DescriptionAttribute), false), (
                                    f, a) => new { Field = f, Att = a })
                            .Where(a => ((DescriptionAttribute)a.Att)
                                .Description == description).SingleOrDefault();

            return field == null ? default(T) : (T)field.Field.GetRawConstantValue();
        }

        public static string GetDescription(this Enum element)
        {
            Type type = element.GetType();
            System.Reflection.MemberInfo[] memInfo = type.GetMember(element.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }

            // Members without the attribute, and values with no single named member such as
            // combined flags or undefined numbers, fall back to ToString.
            return element.ToString();
        }
        public static IList ToList(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            ArrayList list = new ArrayList();
            // A type that is not an enum makes Enum.GetValues throw ArgumentException.
            Array enumValues = Enum.GetValues(type);

            foreach (Enum value in enumValues)
            {
                list.Add(new KeyValuePair<Enum, string>(value, value.GetDescription()));
            }

            return list;
        }

        /// <summary>
        /// Convert Enum View Model list with T items in it
        /// </summary>
        public static List<T> GetViewListFromEnum<T, U>() where T : BaseModel, IAddEditItem, new()
        {
            var list = new List<T>();
            foreach (var e in Enum.GetValues(typeof(U)))
            {
                var en = (Enum)e;
                // (int)e unboxes the enum value, so U must be an enum whose underlying type is
                // int; other underlying types throw InvalidCastException, and a non-enum U fails
                // in Enum.GetValues.
                list.Add(new T
                {
                    ID = (int)e,
                    Name = en.GetDescription()
                });
            }
            return list;
        }
    }
}
