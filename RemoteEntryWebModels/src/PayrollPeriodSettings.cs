/*
 * Container for a named, versioned schema for a product: the list of employee tab cards whose
 * fields a payroll period shows. `PayrollPeriod` holds it as `Schema`.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    public class PayrollPeriodSettings
    {
        public List<EmployeeTabCard> EmployeeFields { get; set; }
        public string Name { get; set; }
        public string Product { get; set; }

        public string Version { get; set; }

        public PayrollPeriodSettings () 
	    {
            
	    }

    }
}
