/*
 * Holds one client audit log row for display; it has no field or value array overrides, so the
 * base lists give at most the ID.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Client audit log row (shown, not saved).
    /// </summary>
    public class ClientAudit : BaseModel
    {
        public int RecordID { get; set; }
        public DateTime DateAndTime { get; set; }
        public string UserName { get; set; }
        public int ClientNo { get; set; }
        public string ClientName { get; set; }
        public string Section { get; set; }
        public string ChangeMade { get; set; }
    }
}
