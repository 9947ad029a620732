// Stand-in for the ADODB COM library: the Fields collection CDO's Configuration holds.
using System.Collections.Generic;

namespace ADODB
{
    public class Field
    {
        public object Value { get; set; }
    }

    /// <summary>Named fields; values set take effect for the owner only after <see cref="Update"/>.</summary>
    public class Fields
    {
        private readonly Dictionary<string, Field> pending = new Dictionary<string, Field>();
        private readonly Dictionary<string, object> committed = new Dictionary<string, object>();

        public Field this[string name]
        {
            get
            {
                Field field;
                if (!pending.TryGetValue(name, out field))
                    pending[name] = field = new Field { Value = Committed(name) };
                return field;
            }
        }

        public void Update()
        {
            foreach (var field in pending)
                committed[field.Key] = field.Value.Value;
        }

        internal object Committed(string name)
        {
            object value;
            return committed.TryGetValue(name, out value) ? value : null;
        }
    }
}
