/*
 * Reads attributes attached to enum members, so a StandardValue member can carry its default value
 * as DefaultValueAttribute and its null rule as NullRuleAttribute.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Brarozo.Payroll.Components.PublisherCore.JsonUtilities
{
    public static class EnumHelper
    {
        /// <summary>
        /// Finds the member by the value's name and returns its first T attribute, or null when it
        /// has none. An undefined numeric value has no matching member, so memInfo[0] throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static T GetAttributeOfType<T>(this Enum enumVal) where T : Attribute
        {
            var type = enumVal.GetType();
            var memInfo = type.GetMember(enumVal.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }

        /// <summary>
        /// Throws NullReferenceException when the member lacks the attribute. The stored object is
        /// cast directly, so its runtime type must already be T; an int default read as decimal
        /// throws InvalidCastException.
        /// </summary>
        public static T GetValue<T>(this StandardValue value) => (T)GetAttributeOfType<DefaultValueAttribute>(value).Value;

        public static EvaluationRule GetNullRule(this StandardValue value) => GetAttributeOfType<NullRuleAttribute>(value).NullRule;
    }
}
