using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Row of a client assignment list: the client, its pay frequency and what it is assigned to (read from a query, not saved).
    /// </summary>
    public class GenericAssignment : BaseModel
    {
        public int CompanyID { get; set; }
        public string ClientName { get; set; }
        public string PayFrequency { get; set; }
        public string AssignedTo { get; set; }
    }
}
