/*
 * COM-visible bank destination for a payment, serialized with the JSON names Modulr expects. Type
 * defaults to "SCAN" until Fill or a setter replaces it.
 */
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System;
using System.Net.Http;

namespace Brarozo.Payroll.Components.ModulrPublisher.Models
{
    [System.Runtime.InteropServices.ComVisible( true ), System.Runtime.InteropServices.Guid( "87000CE9-AC8D-4120-B6BB-CE2D6F284DDF" )]
    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
    public class ModulrDestinationAccount : InteropInterfaces.IModulrDestinationAccount
    {
        public ModulrDestinationAccount() {}

        [JsonProperty( "name" )]
        public string Name { get; set; }

        [JsonProperty( "accountNumber" )]
        public string AccountNumber { get; set; }

        [JsonProperty( "sortCode" )]
        public string SortCode { get; set; }

        [JsonProperty( "type" )]
        public string Type { get; set; } = "SCAN";

        /// <summary>
        /// Sets all four fields and returns the same instance for chaining. Passing a null type
        /// overwrites the "SCAN" default.
        /// </summary>
        public ModulrDestinationAccount Fill(string name, string accountNumber, string sortCode, string type)
        {
            this.Name = name;
            this.AccountNumber = accountNumber;
            this.SortCode = sortCode;
            this.Type = type;
            return this;
        }
    }
}
