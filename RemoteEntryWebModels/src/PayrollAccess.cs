/*
 * Web form model for one access record that ties an email address to a SID and PID, optionally
 * filtered by pay frequency. The frequency filter is held as a list of `PayFrequency` values. The
 * private `SetPayFreq`, run from the four-argument constructor, builds that list from a string of
 * one-character codes. `PayFrequencies` and `PayFrequenciesDisplay` turn the list back into text
 * through `enums.DescriptionAttr`: one string with no separator for storage, and one
 * space-separated string for display.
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
    /// UI only holder for sid, email, pid, frequencies pages. Reflects a record for a email/pid access.
    /// </summary>
    public class PayrollAccess
    {

        [HiddenInput(DisplayValue = false)]
        [Display(Name = "SID Code")]
        public string SID { get; set; }

        [Required(ErrorMessage = "Email is required")]
        [Display(Name = "Email Address")]
        [EmailAddress]
        public string EmailAddress { get; set; }

        [HiddenInput(DisplayValue = false)]
        public string PID { get; set; }

        [Display(Name = "Temporary Access")]
        public bool TemporaryAccess { get; set; }

        /* This will be saved in db, returns all the chars */
        public string PayFrequencies
        {

            get
            {
                if(SelectedPayFrequencies == null){
                    return null;
                }
                // Joins the `DescriptionAttr` result of each selected frequency in list order,
                // with no separator. An empty list gives "", while a null list gives null.
                return string.Join("", SelectedPayFrequencies.Select(s => enums.DescriptionAttr(s)));
            }
        
        }

        /* The display only version of PayFrequencies. */
        public string PayFrequenciesDisplay
        {
            get
            {
                // A null list and an empty list both read as "ALL", meaning no frequency filter is
                // set.
                if(SelectedPayFrequencies == null || SelectedPayFrequencies.Count == 0){
                    return "ALL";
                }
                return string.Join(" ", SelectedPayFrequencies.Select(s => enums.DescriptionAttr(s)));
            }
        
        }

        [Display(Name = "Pay Frequency Filter")]
        public List<PayFrequency> SelectedPayFrequencies { get; set; }

        /// <summary>
        /// Virtual and never filled here. The page that builds the model supplies the choices.
        /// </summary>
        public virtual List<PayFrequency> AvailablePayFrequencies
        {
            get;
            set;
        }

        /// <summary>
        /// The parameterless constructor leaves `SelectedPayFrequencies` null, so `PayFrequencies`
        /// returns null until a list is assigned.
        /// </summary>
        public PayrollAccess()
        {
            TemporaryAccess = false;
        }

        private void SetPayFreq(string payFreq)
        {
            try
            {
                // The list is replaced before the blank check. A blank code string therefore
                // leaves an empty list, not null, and `PayFrequencies` then gives "".
                SelectedPayFrequencies = new List<PayFrequency>();
                if (string.IsNullOrWhiteSpace(payFreq))
                {
                    return;
                }

                // Each character is mapped on its own, case-sensitively. "W2Q" gives Weekly,
                // TwoWeekly, Quarterly. Unknown characters are skipped, and repeats are kept, so
                // "WW" gives Weekly twice.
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
        /// `TemporaryAccess` is not set by this constructor and stays false.
        /// </summary>
        public PayrollAccess(string sid, string email, string pid, string payFrequencies)
	    {
            this.SID = sid;
            this.EmailAddress = email;
            this.PID = pid;
            this.SetPayFreq(payFrequencies);
	    }
    }
}
