using System;

namespace System.Diagnostics.CodeAnalysis
{
    // Items marked as must be non-null before leaving the method.
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
        AttributeTargets.ReturnValue, AllowMultiple = true)]
    internal sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// These nullable-analysis attributes are declared in System.Diagnostics.CodeAnalysis because
    /// the compiler recognises them by name. They are internal to avoid clashing with other
    /// assemblies' copies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        /// <summary>
        /// Tells analysis that the argument is non-null when the method returns this value.
        /// </summary>
        public NotNullWhenAttribute(bool returnValue) => ReturnValue = returnValue;

        public bool ReturnValue { get; }
    }

    // Items that *returns/gets* must be null(able) regardless of [NotNull].
    [AttributeUsage(
        AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter |
        AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class MaybeNullAttribute : Attribute { }

    // Items that *accepts/sets* must be null(able) regardless of [NotNull].
    [AttributeUsage(
        AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = false)]
    internal sealed class AllowNullAttribute : Attribute { }

    /// <summary>
    /// Tells analysis that the method does not return when the argument equals ParameterValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal class DoesNotReturnIfAttribute : Attribute
    {
        public DoesNotReturnIfAttribute(bool parameterValue) => ParameterValue = parameterValue;

        public bool ParameterValue { get; }
    }


}
