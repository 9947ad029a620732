/*
 * Holds the account and employer settings that COM clients use through IOpenPAYEConfig: an email
 * address, password, licence number, company name and PAYE reference. The constructor sets each of
 * them to an empty string, so a new instance returns "" rather than null until a caller assigns a
 * value.
 */
using System;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// AutoDual gives COM callers a dual class interface, so they can bind either early or late
    /// through the ProgId shown.
    /// </summary>
    [System.Runtime.InteropServices.ProgId("ReportEngineCommon.OpenPAYEConfig"), 
        System.Runtime.InteropServices.ComVisible(true),
        System.Runtime.InteropServices.Guid("D2AC7E9C-2310-415A-9D3E-4618930592C0"), 
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class OpenPAYEConfig : IOpenPAYEConfig
    {
        public string EmailAddress
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string LicenceNo
        {
            get;
            set;
        }

        public string CompanyName
        {
            get;
            set;
        }

        public string PAYE_Ref
        {
            get;
            set;
        }

        public OpenPAYEConfig()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            EmailAddress = "";
            Password = "";
            LicenceNo = "";
            CompanyName = "";
            PAYE_Ref = "";
        }
    }
}
