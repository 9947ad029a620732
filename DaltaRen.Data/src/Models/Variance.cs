/*
 * Names a variance check with a description and a sequence, and maps them, plus an optional
 * leading ID, to matching column-name and value arrays.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class Variance : BaseModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int Sequence { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "Name", "Description", "Sequence" };
            else
                return new string[] { "Name", "Description", "Sequence" };
        }
        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, Name, Description, Sequence };
            else
                return new object[] { Name, Description, Sequence };
        }
    }
}
