/*
 * Holds one audit entry describing a change to a client: who made it, when, for which client and
 * section, and what changed.
 */
using System;

namespace DaltaRen.UI.Controls
{
    public class GridClientAuditRecord
    {
        /// <summary>
        /// Copies each argument straight into its property without validation, so null strings and
        /// any integer values are kept as given.
        /// </summary>
        public GridClientAuditRecord(int recordID, DateTime dateAndTime, string userName, int clientNo, string clientName, string section, string changeMade)
        {
            this.RecordID = recordID;
            this.DateAndTime = dateAndTime;
            this.UserName = userName;
            this.ClientNo = clientNo;
            this.ClientName = clientName;
            this.Section = section;
            this.ChangeMade = changeMade;
        }

        public int RecordID { get; set; }


        public DateTime DateAndTime { get; set; }


        public string UserName { get; set; }

        public int ClientNo { get; set; }



        public string ClientName { get; set; }


        public string Section { get; set; }


        /// <summary>
        /// The constructor does not assign this property, so it stays null until set directly.
        /// </summary>
        public string Name { get; set; }


        public string ChangeMade { get; set; }
    }
}
