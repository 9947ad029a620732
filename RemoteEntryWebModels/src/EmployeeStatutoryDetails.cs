/*
 * Groups an employee's statutory pay records: one record each for maternity, paternity, adoption
 * and paternity adoption, a list of shared parental records, and the working patterns. COM callers
 * reach the list through SharedParentalDetailsList, which copies it into an ArrayList.
 * AddSharedParentalDetails creates the list on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("FF95986A-21E3-49D2-8EB6-21A6D7DDAB6C")]
    public class EmployeeStatutoryDetails : ChangeTrackingBase
    {
        /// <summary>
        /// PID and PPID can only be set by the three-argument constructor, so an instance made by
        /// the parameterless one keeps null and 0 for them.
        /// </summary>
        public string PID { get; private set; }
        public long PPID { get; private set; }
        public long EID { get; set; }

        public EmployeeStatutoryDetails() { }

        public EmployeeWorkingPatterns WorkingPatterns { get; set; }
        public EmployeeStatutoryMaternityDetails MaternityDetails { get; set; }
        public EmployeeStatutoryPaternityDetails PaternityDetails { get; set; }
        public EmployeeStatutoryAdoptionDetails AdoptionDetails { get; set; }
        public EmployeeStatutoryPaternityAdoptionDetails PaternityAdoptionDetails { get; set; }

        [HiddenInput(DisplayValue = false)]
        public List<EmployeeStatutorySharedParentalDetails> SharedParentalDetails { get; set; }
        [JsonIgnore]
        public ArrayList SharedParentalDetailsList
        {
            get
            {
                if (this.SharedParentalDetails == null)
                    return null;

                // Each read builds a new ArrayList copy, so adding to or removing from the result
                // leaves SharedParentalDetails unchanged. A null list gives null, not an empty
                // copy.
                return new ArrayList(this.SharedParentalDetails);
            }
        }

        public void AddSharedParentalDetails(EmployeeStatutorySharedParentalDetails sharedParentalDetails)
        {
            //Because of the asp.net model binding we need to ensure that the collection is not null
            if (this.SharedParentalDetails == null)
                this.SharedParentalDetails = new List<EmployeeStatutorySharedParentalDetails>();

            this.SharedParentalDetails.Add(sharedParentalDetails);
        }

        public EmployeeStatutoryDetails(string pid, long ppid, long eid)
        {
            this.PID = pid;
            this.PPID = ppid;
            this.EID = eid;
        }
    }
}
