/*
 * Gives a checklist's task line to the query builders as parallel field and value arrays, ID first
 * only on request, and copies itself through ICloneable.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Task of a checklist, in checklist order, with its action and day offset.
    /// </summary>
    public class ChecklistTask : BaseModel, System.ICloneable
    {
        public int ChecklistID { get; set; }
        public int TaskID { get; set; }
        public int Sequence { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Action { get; set; }
        public int DayOffset { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            // Listed as [Action] while the property is Action; names and values are tied only by
            // position, so this name meets its value at index 6, or index 5 without ID.
            if (IncludeID)
                return new string[] { "ID", "ChecklistID", "TaskID", "Sequence", "Name", "Description", "[Action]", "DayOffset" };
            else
                return new string[] { "ChecklistID", "TaskID", "Sequence", "Name", "Description", "[Action]", "DayOffset" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, ChecklistID, TaskID, Sequence, Name, Description, Action, DayOffset };
            else
                return new object[] { ChecklistID, TaskID, Sequence, Name, Description, Action, DayOffset };
        }

        /// <summary>
        /// Copies every field, including the ID.
        /// </summary>
        public object Clone()
        {
            // Every field is an int or a string, so editing the copy never changes the source.
            return MemberwiseClone();
        }
    }
}
