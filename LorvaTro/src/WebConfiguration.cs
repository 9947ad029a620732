/*
 * Concrete COM-creatable web configuration. Every abstract member of the base is overridden as a
 * plain auto-property, so values are stored exactly as given. There are no checks and no defaults
 * beyond the type defaults: zero timeout and size cap, null strings, DateTime.MinValue dates and
 * false for the certificate switch.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro
{
    [Guid("0CD5AB37-D1AD-437E-B975-33546C5AA31F")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WebConfiguration : HostViewAdapter.WebConfiguration
    {
        public override System.Int32 RequestTimeoutInSeconds { get; set; }

        public override string Username
        {
            get;
            set;
        }

        /// <summary>
        /// Held in memory as a plain string for as long as this object lives.
        /// </summary>
        public override string Password
        {
            get;
            set;
        }

        public override System.Int32 MaxBytesPerPostFile
        {
            get;
            set;
        }

        public override string URL
        {
            get;
            set;
        }

        public override string ProductName
        {
            get;
            set;
        }

        public override string ProductVersion
        {
            get;
            set;
        }


        public override DateTime FromDate
        {
            get;
            set;
        }

        public override DateTime ToDate
        {
            get;
            set;
        }

        public override string CompanyNo
        {
            get;
            set;
        }

        public override string CompanyName
        {
            get;
            set;
        }

        /// <summary>
        /// Reads false until a caller sets it.
        /// </summary>
        public override bool IgnoreCertificateErrors
        {
            get;
            set;
        }
    }
}
