/*
 * Declares an abstract, serializable postal address exposed to COM through a dual interface. Each
 * member is a read-write string property that a concrete subclass must implement.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvaTro.HostViewAdapter
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public abstract class Address
    {
        public abstract string AddressLine1 { get; set; }

        public abstract string AddressLine2 { get; set; }

        public abstract string TownOrCity { get; set; }

        public abstract string County { get; set; }

        public abstract string PostCode { get; set; }

        public abstract string CountryName { get; set; }
    }
}
