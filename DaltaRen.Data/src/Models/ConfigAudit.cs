using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Configuration audit log row (shown, not saved).
    /// </summary>
    public class ConfigAudit : BaseModel
    {
        public int RecordID { get; set; }
        public DateTime DateAndTime { get; set; }
        public string UserName { get; set; }
        public string Section { get; set; }
        public string Name { get; set; }
        public string ChangeMade { get; set; }
    }
}
