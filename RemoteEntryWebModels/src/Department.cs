using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("B801FC70-93CF-46E0-953F-92A75C54845C"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class Department
    {
        [Display(Name = "Department Id")]
        public long PDID { get; set; }

        /// <summary>
        /// String form of PDID for COM clients; text that does not parse leaves PDID unchanged.
        /// </summary>
        public string PDID_VB6
        {
            get { return PDID.ToString(); }
            set { long val = 0; if (Int64.TryParse(value, out val)) { PDID = val; } }
        }

        public string PID { get; set; }
        public string SID { get; set; }

        public int ProductID { get; set; }
        public string Name { get; set; }

        public Department() { }

        /// <summary>
        /// A null productId is stored as 0.
        /// </summary>
        public Department(long dpid, int? productId, string name)
        {
            this.PDID = dpid;
            this.ProductID = productId ?? 0;
            this.Name = name;
        }

        /// <summary>
        /// Returns null when Name is not set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
