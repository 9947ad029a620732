using DaltaRen.Data.Interfaces;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// A built-in or saved view of a log screen, listed as an add or edit item.
    /// </summary>
    public class BureauLogView : BaseModel, IAddEditItem
    {
        public string IdAsString { get { return ID.ToString(); } }
        public string Name { get; set; }
    }
}
