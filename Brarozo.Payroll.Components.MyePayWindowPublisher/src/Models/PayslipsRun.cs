/*
 * Wraps one employer's payslips as a single submission posted to that employer's payslip endpoint.
 * The run-level fields are computed from the enclosed payslips each time they are read, and the
 * header fields come from the employer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarozo.Payroll.Components.PublisherCore;
using Brarozo.Payroll.Components.PublisherCore.JsonUtilities;

using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    /// <summary>
    /// OptIn means only the members marked JsonProperty are serialized, so base-class members stay
    /// out of the body.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class PayslipsRun : MEPWSubmission<Payslip>
    {
        public PayslipsRun(Employer employer, IEnumerable<Payslip> payslips = null) : base(employer, payslips) { }

        public override string Url => $"api/payslip/{this.employer.EmployerUID}";

        /// <summary>
        /// FirstOrDefault takes the value from the first payslip, which assumes every payslip
        /// shares it; an empty run yields 0.
        /// </summary>
        [JsonProperty]
        public int PayrollRunID => this.Select(r => r.PayrollRunID).FirstOrDefault();

        [JsonProperty]
        public int Frequency => this.Select(r => r.Frequency).FirstOrDefault();

        /// <summary>
        /// Enumerable.Max over DateTime throws on an empty sequence, so this property and PYear
        /// need at least one payslip.
        /// </summary>
        [JsonProperty]
        public DateTime RunDate => this.Select(r => r.RunDate).Max();

        [JsonProperty]
        public int PYear => this.Max(r => r.Year);

        [JsonProperty]
        public int Period => this.Select(r => r.Period).FirstOrDefault();

        [JsonProperty]
        public int PayeMonth => this.Select(r => r.PAYEMonth).FirstOrDefault();

        [JsonProperty]
        public string EmployerName => this.employer.Name;

        [JsonProperty]
        public string EmployerAddress => this.employer.Address.ToString(true, false);

        [JsonProperty]
        public string TaxDist => this.employer.TaxDist;

        [JsonProperty]
        public string TaxRef => this.employer.TaxRef;

        [JsonProperty]
        public string Note { get; set; }

        [JsonProperty]
        public DateTime PublishDate => this.Select(r => r.PublishDate).FirstOrDefault();

        [JsonProperty]
        public Payslip[] Payslips => this.ToArray();
        
        /// <summary>
        /// The content sent is this object viewed as PayslipsRun, so serialization follows the
        /// opt-in property list above.
        /// </summary>
        public override object Content => this.As<PayslipsRun>();
    }
}
