/*
 * Holds one audit entry as six values (an integer ID, a timestamp, a user name, a section, a name
 * and a change text), filled by the constructor and kept in read-write properties.
 */
using System;

namespace DaltaRen.UI.Controls {
    public class GridConfigAuditRecord {
        /// <summary>
        /// Copies each argument into its property unchanged, without checks, so null strings stay
        /// null.
        /// </summary>
        public GridConfigAuditRecord(Int32 recordID,
                                 DateTime dateAndTime,
                                 string userName,
                                 string section,
                                 string name,
                                 string changeMade) {
            RecordID = recordID;
            DateAndTime = dateAndTime;
            UserName = userName;
            Section = section;
            Name = name;
            ChangeMade = changeMade;
        }
        public Int32 RecordID { get; set; }
        /// <summary>
        /// Stored as passed in; its Kind is not converted.
        /// </summary>
        public DateTime DateAndTime { get; set; }
        public string UserName { get; set; }
        public string Section { get; set; }
        public string Name { get; set; }
        public string ChangeMade { get; set; }
    }
}
