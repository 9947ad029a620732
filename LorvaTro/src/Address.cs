/*
 * Serializable postal address that implements the abstract address members of HostViewAdapter as
 * plain auto-properties. It stores values without validating or formatting them.
 */
using System;

namespace LorvaTro
{
    [Serializable ]
    class Address : HostViewAdapter.Address
    {
        public override string AddressLine1 { get; set; }
        public override string AddressLine2 { get; set; }
        public override string TownOrCity { get; set; }
        public override string County { get; set; }
        public override string PostCode { get; set; }
        public override string CountryName { get; set; }
    }
}
