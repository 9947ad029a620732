/*
 * Describes a payroll company row, supplies parallel field and value arrays for the query builders
 * with ID first only on request, and CloneObject gives a typed copy.
 */
using System;
using DaltaRen.Data.Models.Base;

namespace DaltaRen.Data.Models
{
    /// <summary>
    /// Payroll company (client), read only here.
    /// </summary>
    public class Company : BaseModel
    {
        public string FullName { get; set; }
        public bool Archived { get; set; }
        /// <summary>
        /// These dates are not nullable, so any left unset hold DateTime's default and are written
        /// that way.
        /// </summary>
        public DateTime LastFPSSent { get; set; }
        public DateTime StagingDate { get; set; }
        public DateTime ReenrolDate { get; set; }
        public bool CISCompany { get; set; }
        public DateTime LastEPSSent { get; set; }
        public string EmailAddress { get; set; }

        public override string[] ToFieldArray(bool IncludeID)
        {
            if (IncludeID)
                return new string[] { "ID", "FullName", "Archived", "LastFPSSent", "StagingDate", "ReenrolDate", "CISCompany", "LastEPSSent", "EmailAddress" };
            else
                return new string[] { "FullName", "Archived", "LastFPSSent", "StagingDate", "ReenrolDate", "CISCompany", "LastEPSSent", "EmailAddress" };
        }

        public override object[] ToValueArray(bool IncludeID)
        {
            if (IncludeID)
                return new object[] { ID, FullName, Archived, LastFPSSent, StagingDate, ReenrolDate, CISCompany, LastEPSSent, EmailAddress };
            else
                return new object[] { FullName, Archived, LastFPSSent, StagingDate, ReenrolDate, CISCompany, LastEPSSent, EmailAddress };
        }

        /// <summary>
        /// Field-by-field copy.
        /// </summary>
        public Company CloneObject()
        {
            // Every field is a value type or a string, so changes to the copy never reach the
            // source, and the copy keeps the same ID.
            return (Company)MemberwiseClone();
        }
    }
}
