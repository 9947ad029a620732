/*
 * Declares a COM-visible interface, bound late through IDispatch, that holds the string
 * credentials and company identifiers used for an OpenPAYE connection.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
   [ComVisible(true)]
   [Guid("DD92AFE5-BE10-4F8D-8122-EFD171BA83DF")]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   public interface IOpenPAYEConfig
   {
      string EmailAddress { get; set; }
      string Password { get; set; }
      string LicenceNo { get; set; }
      string CompanyName { get; set; }
      string PAYE_Ref { get; set; }
   }
}
