using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("A90D3090-7FCF-4F71-BEA1-9D7BD3103A53"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class AccountGroup
    {
        [Display(Name = "Account Group Id")]
        public long AGID { get; set; }
        public string PID { get; set; }
        public string SID { get; set; }        
        public int ProductID { get; set; }
        public string Name { get; set; }

        public AccountGroup() { }

        public AccountGroup(long agid, int? productId, string name)
        {
            this.AGID = agid;
            // ProductID is a plain int, so a null product id is stored as 0.
            this.ProductID = productId ?? 0;
            this.Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

    }
}
