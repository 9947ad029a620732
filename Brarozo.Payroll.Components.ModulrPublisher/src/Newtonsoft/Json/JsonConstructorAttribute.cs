using System;

namespace Newtonsoft.Json
{
    /// <summary>
    /// Instructs the <see cref="JsonSerializer"/> to use the specified constructor when deserializing that object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class JsonConstructorAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JsonConstructorAttribute"/> class.
        /// </summary>
        public JsonConstructorAttribute()
        {
        }
    }
}
