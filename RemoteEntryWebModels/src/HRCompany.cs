using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("D49BFA5D-1A1A-4131-90B8-5C490E1A87DA")]
#endif
    public class HRCompany
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public HRCompany() { }
    }
#if NET45
    [ComVisibleAttribute(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    [GuidAttribute("7A3E4D5C-9FBC-4A84-8651-D5F7E8FD2D15")]
#endif
    public class HRCompanyList
    {
        public List<HRCompany> HRCompanies { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public ArrayList ListOfHRCompanies { get { if (HRCompanies == null) return null; else return new ArrayList(HRCompanies); } }

        public HRCompanyList() 
        { 
            HRCompanies = new List<HRCompany>();
        }

        [ComVisible(true)]
        public int NumberOfCompanies { get { return HRCompanies.Count(); } }
    }
}
