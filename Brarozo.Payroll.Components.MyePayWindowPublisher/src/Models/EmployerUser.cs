/*
 * Holds an employer user's account flags, names, email, and nullable invite, first-login and
 * terms-acceptance times, and exposes them through IEmployerUser, whose date members are
 * non-nullable.
 */
using System;
using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.MyePayWindowPublisher.Models.InteropInterfaces;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    public class EmployerUser : MEPWSubmissionItem, IEmployerUser
    {
        public string UserUID { get; set; }
        public int Status { get; set; }
        public bool Anonymised { get; set; }
        public bool Blacklisted { get; set; }
        public DateTime? LastInvite { get; set; }
        public DateTime? FirstLogin { get; set; }
        public DateTime? AcceptTerm { get; set; }
        public bool SystemAccount { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Email EmailAddress { get; set; }

        /// <summary>
        /// Interface callers see a missing value as 1 January 1900, and that date is stored back as
        /// null. Reading an unset LastInvite yields 1900-01-01, setting 1900-01-01 clears it, and
        /// any other date is stored as is. FirstLogin and AcceptTerm follow the same rule.
        /// </summary>
        DateTime IEmployerUser.LastInvite
        {
            get => LastInvite ?? new DateTime(1900, 1, 1);
            set => LastInvite = value == new DateTime(1900, 1, 1) ? (DateTime?)null : value;
        }

        DateTime IEmployerUser.FirstLogin
        {
            get => FirstLogin ?? new DateTime(1900, 1, 1);
            set => FirstLogin = value == new DateTime(1900, 1, 1) ? (DateTime?)null : value;
        }

        DateTime IEmployerUser.AcceptTerm
        {
            get => AcceptTerm ?? new DateTime(1900, 1, 1);
            set => AcceptTerm = value == new DateTime(1900, 1, 1) ? (DateTime?)null : value;
        }

        bool IEmployerUser.HasError => HasError;
    }
}
