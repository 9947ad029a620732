/*
 * Models a user with a full name and a group ID, and writes them as parallel column-name and value
 * arrays.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class User : BaseModel
    {
        public string FullName { get; set; }
        public int GroupID { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "FullName", "GroupID" };
            else
                return new string[] { "FullName" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, FullName, GroupID };
            else
                return new object[] { FullName };
        }

        /// <summary>
        /// Returns FullName, so any list that shows users through ToString displays the name, and
        /// the result is null when FullName is unset.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
    }
}
