/*
 * Describes an address for COM clients as seven string fields. The fixed Guid is the interface
 * identity, so changing it breaks clients built against it.
 */
using System;
using System.Runtime.InteropServices;
namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces
{
    [Guid("F5A70E3D-282C-4B5B-B680-8C3AC5E8C5C4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAddress
    {
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string AddressLine3 { get; set; }
        string County { get; set; }
        string City { get; set; }
        string Country { get; set; }
        string PostCode { get; set; }

        /// <summary>
        /// Every parameter defaults to an empty string, so a caller may omit the parts it lacks;
        /// the result is the concrete Address class, not this interface.
        /// </summary>
        Address Fill(string line1 = "", string line2 = "", string line3 = "", string townCity = "", string county = "", string postCode = "", string country = "");
    }
}
