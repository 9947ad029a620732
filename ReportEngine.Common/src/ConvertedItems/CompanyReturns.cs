/*
 * Keeps an ordered collection of CompanyReturn objects for COM callers. Because the generic list
 * is internal, they change it only through the add, remove and clear methods and read it through
 * ReturnsArray. NotesExist lets a report decide whether any return carries notes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("0600485E-5DFA-416C-A9CB-7BE583F22B05")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class CompanyReturns
    {
        internal List<CompanyReturn> ReturnsList { get; set; }

        /// <summary>
        /// Builds a new ArrayList on every read, so adding to or removing from the result leaves
        /// ReturnsList unchanged, while the CompanyReturn objects inside are the same instances.
        /// </summary>
        public ArrayList ReturnsArray
        {
            get
            {
                return new ArrayList(ReturnsList.ToArray());
            }
        }

        public CompanyReturns()
        {
            ReturnsList = new List<CompanyReturn>();
        }
        [ComVisible(true)]
        public bool NotesExist()
        {
            // True when at least one return has Notes that are not null, empty or whitespace only;
            // a Notes of "  " does not count, and an empty list gives false.
            return(ReturnsList.Where(x => !string.IsNullOrWhiteSpace(x.Notes)).Count() > 0);
        }
        [ComVisible(true)]
        public void AddReturn(CompanyReturn compReturn)
        {
            ReturnsList.Add(compReturn);
        }

        [ComVisible(true)]
        public void RemoveReturn(CompanyReturn compReturn)
        {
            // List.Remove drops only the first match and does nothing when the item is absent;
            // CompanyReturn does not override Equals, so a match means the same instance.
            ReturnsList.Remove(compReturn);
        }

        [ComVisible(true)]
        public void ClearReturns()
        {
            ReturnsList.Clear();
        }
    }
}
