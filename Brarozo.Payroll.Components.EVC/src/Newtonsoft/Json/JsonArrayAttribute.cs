/*
 * An attribute for a class or interface that marks it as a JSON array container. It carries an
 * AllowNullItems flag, which is set through the property or the bool constructor, or an id that is
 * passed on to the container base.
 */
using System;

namespace Newtonsoft.Json
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    sealed class JsonArrayAttribute : JsonContainerAttribute
    {
        private bool _allowNullItems;

        public bool AllowNullItems
        {
            get { return _allowNullItems; }
            set { _allowNullItems = value; }
        }

        public JsonArrayAttribute() { }

        public JsonArrayAttribute(bool allowNullItems)
        {
            _allowNullItems = allowNullItems;
        }

        public JsonArrayAttribute(string id) : base(id) { }
    }
}
