/*
 * Defines a task with a type, a sequence, a run type and ten free-text arguments, and maps it to
 * parallel column-name and value arrays for storage. The ten arguments are stored as separate
 * columns Arg01 to Arg10 rather than as a list, so each keeps its fixed slot. Clone returns a
 * member-by-member copy that includes ID.
 */
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    public class Task : BaseModel, System.ICloneable
    {

        public int TypeID {get; set;}
        public string Name {get; set;}
        public string Description {get; set;}
        public int Sequence {get; set;}
        public int RunType {get; set;}
        /// <summary>
        /// The Arg properties are plain strings that this class neither parses nor checks; it gives
        /// no meaning to any slot.
        /// </summary>
        public string Arg01 {get; set;}
        public string Arg02 {get; set;}
        public string Arg03 {get; set;}
        public string Arg04 {get; set;}
        public string Arg05 {get; set;}
        public string Arg06 {get; set;}
        public string Arg07 {get; set;}
        public string Arg08 {get; set;}
        public string Arg09 {get; set;}
        public string Arg10 {get; set; }


        /// <summary>
        /// There are fifteen columns without ID and sixteen with it, in the same order as
        /// ToValueArray.
        /// </summary>
        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "TypeID", "Name", "Description", "Sequence", "RunType", "Arg01", "Arg02", "Arg03", "Arg04", "Arg05", "Arg06", "Arg07", "Arg08", "Arg09", "Arg10" };
            else
                return new string[] { "TypeID", "Name", "Description", "Sequence", "RunType", "Arg01", "Arg02", "Arg03", "Arg04", "Arg05", "Arg06", "Arg07", "Arg08", "Arg09", "Arg10" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, TypeID, Name, Description, Sequence, RunType, Arg01, Arg02, Arg03, Arg04, Arg05, Arg06, Arg07, Arg08, Arg09, Arg10 };
            else
                return new object[] { TypeID, Name, Description, Sequence, RunType, Arg01, Arg02, Arg03, Arg04, Arg05, Arg06, Arg07, Arg08, Arg09, Arg10 };
        }


        public object Clone()
        {
            // Copies all sixteen properties. Since they are ints and immutable strings, the copy
            // shares no mutable state with the original.
            Task newTask = new Task()
            {
                Arg01 = this.Arg01,
                Arg02 = this.Arg02,
                Arg03 = this.Arg03,
                Arg04 = this.Arg04,
                Arg05 = this.Arg05,
                Arg06 = this.Arg06,
                Arg07 = this.Arg07,
                Arg08 = this.Arg08,
                Arg09 = this.Arg09,
                Arg10 = this.Arg10,
                Description = this.Description,
                ID = this.ID,
                Name = this.Name,
                RunType = this.RunType,
                Sequence = this.Sequence,
                TypeID = this.TypeID
            };
            return newTask;
        }
    }
}
