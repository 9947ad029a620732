/*
 * Web form model for one payroll setting that ties a PID to a schema name and version, with an
 * optional pay-frequency filter. As in `PayrollAccess`, the filter is a list built by the private
 * `SetPayFreq` from a string of one-character codes. `PayFrequencies` (storage, no separator) and
 * `PayFrequenciesDisplay` (spaces, or "ALL" when empty) format the list through
 * `enums.DescriptionAttr`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    /// <summary>
    /// Ui only holder for product, pay frequency pages. Reflects a record for a PayrollSetting of a product/pid.
    /// </summary>
    public class PayrollSettings
    {

        [HiddenInput(DisplayValue = false)]
        public string PID { get; set; }

        [Required(ErrorMessage = "Schema name is required")]
        [Display(Name = "Schema Name")]
        public string SchemaName { get; set; }

        [Required(ErrorMessage = "Version is required")]
        public string Version { get; set; }

        /* This will be saved in db. */
        public string PayFrequencies {

            get {
                if (SelectedPayFrequencies == null)
                {
                    return null;
                }
                // Returns null when no list was ever assigned. An empty list gives "". Otherwise
                // it gives the concatenated description of each selected frequency in list order.
                return string.Join("", SelectedPayFrequencies.Select(s => enums.DescriptionAttr(s)));
            }

        }

        /* The display only version of PayFrequencies. */
        public string PayFrequenciesDisplay
        {

            get
            {
                // Null and empty lists both show "ALL", meaning no frequency filter.
                if (SelectedPayFrequencies == null || SelectedPayFrequencies.Count == 0)
                {
                    return "ALL";
                }
                return string.Join(" ", SelectedPayFrequencies.Select(s => enums.DescriptionAttr(s)));
            }

        }

        [Display(Name = "Pay Frequency Filter")]
        public List<PayFrequency> SelectedPayFrequencies { get; set; }

        public virtual List<PayFrequency> AvailablePayFrequencies
        {
            get;
            set;
        }

        /// <summary>
        /// `SelectedPayFrequencies` stays null here, so `PayFrequencies` returns null for a model
        /// built this way.
        /// </summary>
        public PayrollSettings(){
                      
        }

        private void SetPayFreq(string payFreq)
        {
            try
            {
                // A new empty list is assigned first, so even a blank code string leaves a
                // non-null, empty list.
                SelectedPayFrequencies = new List<PayFrequency>();
                if (string.IsNullOrWhiteSpace(payFreq))
                {
                    return;
                }

                // Each character is mapped separately and case-sensitively. "M4" gives Monthly
                // then FourWeekly. Unknown characters are dropped and duplicates are kept.
                for (int i = 0; i < payFreq.Length; i++)
                {
                    switch (payFreq.Substring(i, 1))
                    {
                        case "W":
                            SelectedPayFrequencies.Add(PayFrequency.Weekly);
                            break;
                        case "M":
                            SelectedPayFrequencies.Add(PayFrequency.Monthly);
                            break;
                        case "2":
                            SelectedPayFrequencies.Add(PayFrequency.TwoWeekly);
                            break;
                        case "4":
                            SelectedPayFrequencies.Add(PayFrequency.FourWeekly);
                            break;
                        case "Q":
                            SelectedPayFrequencies.Add(PayFrequency.Quarterly);
                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// `Version` is not set here and stays null, even though the form requires it.
        /// </summary>
        public PayrollSettings(string pid, string schemaName, string payFrequencies)
        {
            this.PID = pid;
            this.SchemaName = schemaName;
            this.SetPayFreq(payFrequencies);
        }

    }
}
