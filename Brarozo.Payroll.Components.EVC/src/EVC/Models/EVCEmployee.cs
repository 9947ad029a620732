/*
 * Defines the employee request item and the submission that posts it. EVCEmployeeSAR carries the
 * identity fields and nested employment, income and payment objects, which start as empty
 * instances. Its two checks gate what may be sent. EVCEmployeeSARSubmission hands the item to the
 * base as a one-element sequence and builds the URL from the item's EmployerId. It writes the
 * server reply into a response object that the caller supplies and still holds, so the caller sees
 * the result after sending.
 */
using System;
using System.Net;
using System.Net.Http;

using EVCNewtonsoftJson = Newtonsoft.Json;
using Brarozo.Payroll.Components.PublisherCore;

namespace Brarozo.Payroll.Components.EVC.Models
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8F40E3AE-6686-4EEC-B4CB-BCAF9D258B8C"),
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class EVCEmployeeSAR : EVCSubmissionItem, IEVCEmployeeSAR
    {
        [EVCNewtonsoftJson.JsonProperty("id")]
        public Guid Id { get; set; } = Guid.Empty;

        /// <summary>
        /// These start as new instances, but the setters accept null, so IsValid still guards
        /// EmploymentInformation with a null-conditional call.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("employmentInformation")]
        public IEVCEmploymentInformation EmploymentInformation { get; set; } = new EVCEmploymentInformation();

        [EVCNewtonsoftJson.JsonProperty("annualIncome")]
        public IEVCAnnualIncomeSAR AnnualIncome { get; set; } = new EVCAnnualIncomeSAR();

        [EVCNewtonsoftJson.JsonProperty("payPeriodPayment")]
        public IEVCPayPeriodPaymentSAR PayPeriodPayment { get; set; } = new EVCPayPeriodPaymentSAR();

        public EVCEmployeeSAR() { }

        #region ISubmissionItem_Properties
        [EVCNewtonsoftJson.JsonProperty("employerID")]
        public string EmployerId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("employeeIDFromProduct")]
        public string EmployeeId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("forename")]
        public string Forename { get; set; }

        [EVCNewtonsoftJson.JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [EVCNewtonsoftJson.JsonProperty("surname")]
        public string Surname { get; set; }

        [EVCNewtonsoftJson.JsonProperty("dateOfBirth")]
        public DateTime DateOfBirth { get; set; }

        [EVCNewtonsoftJson.JsonProperty("gender")]
        public Gender? Gender { get; set; }

        [EVCNewtonsoftJson.JsonProperty("nationalInsuranceNumber")]
        public string NationalInsuranceNumber { get; set; }

        [EVCNewtonsoftJson.JsonProperty("address1")]
        public string Address1 { get; set; }

        [EVCNewtonsoftJson.JsonProperty("address2")]
        public string Address2 { get; set; }

        [EVCNewtonsoftJson.JsonProperty("address3")]
        public string Address3 { get; set; }

        [EVCNewtonsoftJson.JsonProperty("address4")]
        public string Address4 { get; set; }

        [EVCNewtonsoftJson.JsonProperty("postcode")]
        public string PostCode { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payrollID")]
        public string PayrollId { get; set; }

        [EVCNewtonsoftJson.JsonProperty("mobileNumber")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// This property is getter-only and is read from application settings on every access. It
        /// is written out on serialization, but an incoming JSON value is never stored.
        /// </summary>
        [EVCNewtonsoftJson.JsonProperty("payrollProduct")]
        public string PayrollProduct => EVC.Models.Properties.Settings.Default.PayrollProduct;
        #endregion ISubmissionItem_Properties

        [EVCNewtonsoftJson.JsonProperty("dataVersion")]
        public string DataVersion { get; set; }

        [EVCNewtonsoftJson.JsonProperty("payrollProductVersion")]
        public string PayrollProductVersion { get; set; }

        /// <summary>
        /// EmployerId, Surname and DateOfBirth are all required, plus at least one of the three
        /// identifiers. Example: employer, surname, date of birth and only a National Insurance
        /// number gives true. A PayrollId with no Surname gives false.
        /// </summary>
        public bool CanPerformGDPRRequest()
        {
            return EmployerId.IsSupplied() && Surname.IsSupplied() && DateOfBirth.IsSupplied() &&
                (EmployeeId.IsSupplied() || NationalInsuranceNumber.IsSupplied() || PayrollId.IsSupplied());
        }

        /// <summary>
        /// This check is stricter than CanPerformGDPRRequest in one respect: PayrollId is the only
        /// identifier it accepts, and the PayrollProduct setting must also be supplied. EmployeeId
        /// and the National Insurance number are not consulted.
        /// </summary>
        public bool IsValid()
        {
            if (EmployerId.IsSupplied() && Surname.IsSupplied() && DateOfBirth.IsSupplied() && PayrollId.IsSupplied() && PayrollProduct.IsSupplied())
            {
                // Comparing the bool? to true makes a null EmploymentInformation count as invalid
                // rather than throwing.
                if (EmploymentInformation?.IsValid() == true)
                {                    
                    return true;                   
                }
            }

            return false;
        }
    }

    public class EVCEmployeeSARSubmission : EVCSubmission<EVCEmployeeSAR>, ISubmissionList<EVCEmployeeSAR>
    {
        protected EVCEmployeeSAR EmployeeSARSubmissionItem;
        protected EVCEmployeeSARResponse EmployeeSARResponse;

        /// <summary>
        /// Url and Content read from the stored item on each access, so changes made to the item
        /// after construction still reach the request.
        /// </summary>
        public EVCEmployeeSARSubmission(EVCEmployeeSAR employeeSARSubmissionItem, EVCEmployeeSARResponse employeeSarResponse) :
            base(employeeSARSubmissionItem.ToIEnumerable())
        {
            EmployeeSARSubmissionItem = employeeSARSubmissionItem;
            EmployeeSARResponse = employeeSarResponse;
        }

        #region ISubmissionList_Overrides
        /// <summary>
        /// Example: EmployerId "E1" gives "employers/E1/employees/sar". A null EmployerId
        /// interpolates as empty, giving "employers//employees/sar".
        /// </summary>
        public override string Url => $"employers/{EmployeeSARSubmissionItem.EmployerId}/employees/sar";

        /// <summary>
        /// The body is the single item, not the one-element sequence given to the base constructor.
        /// </summary>
        public override object Content => EmployeeSARSubmissionItem;

        public override RestMethod RestMethod => RestMethod.Post;

        /// <summary>
        /// On a valid response, the JSON is merged into the existing response object, so properties
        /// absent from the reply keep their values. A 404 marks the record as absent and leaves
        /// IsSent untouched. Other failures change nothing here. The base update runs in every case
        /// that gets past population.
        /// </summary>
        public override bool UpdateItemStates(Response response)
        {
            if (response.IsValid)
            {
                // PopulateObject throws on malformed JSON, which skips the flag updates and the
                // base call. The flags are set after population, so they override any matching
                // values in the reply.
                Newtonsoft.Json.JsonConvert.PopulateObject(response.Content, EmployeeSARResponse);
                EmployeeSARResponse.IsSent = true;
                EmployeeSARResponse.ExistsInEVC = true;
            }
            else if (response.StatusCode == HttpStatusCode.NotFound)
            {
                EmployeeSARResponse.ExistsInEVC = false;
            }

            return base.UpdateItemStates(response);
        }
        #endregion ISubmissionList_Overrides
    }
}
