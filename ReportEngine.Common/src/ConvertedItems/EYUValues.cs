/*
 * Groups one set of year-to-date tax, loan, statutory pay and pension figures under a Prefix and
 * TaxCode, with its own list of EYUNIValues rows. It sits inside EYUAllInformation, and COM
 * callers fill NIValues only through AddNIValues and read it through NIValuesArray.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("14C59F18-D653-4313-981B-EB62230E497A")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class EYUValues
    {
        public string Prefix { get; set; }
        public string TaxCode { get; set; }
        public double TaxableGross { get; set; }
        public double StudentLoan { get; set; }
        public double PostgradLoan { get; set; }
        public double TaxPaid { get; set; }
        public double SSP { get; set; }
        public double SMP { get; set; }
        public double OSPP { get; set; }
        public double SAP { get; set; }
        public double ASPP { get; set; }
        public double GrossPension { get; set; }
        public double NetPension { get; set; }
        public double TrivCommAmount { get; set; }
        public double BenTaxedInPayroll { get; set; }
        public double FlexDrawdownTaxable { get; set; }
        public double FlexDrawdownNonTaxable { get; set; }

        [ComVisible(false)]
        internal List<EYUNIValues> NIValues { get; set; }

        /// <summary>
        /// Copies the list into a new ArrayList each time it is read, so changes to the returned
        /// ArrayList do not reach NIValues.
        /// </summary>
        [ComVisible(true)]
        public ArrayList NIValuesArray
        {
            get
            {
                return new ArrayList(NIValues.ToArray());
            }
        }

        public EYUValues()
        {
            NIValues = new List<EYUNIValues>();
        }

        [ComVisible(true)]
        public void AddNIValues(EYUNIValues niVals)
        {
            NIValues.Add(niVals);
        }

        [ComVisible(true)]
        public void RemoveNIValues(EYUNIValues niVals)
        {
            NIValues.Remove(niVals);
        }

        /// <summary>
        /// Empties only this object's NI rows; the figures in the other properties are kept.
        /// </summary>
        [ComVisible(true)]
        public void ClearEYUNIValues()
        {
            NIValues.Clear();
        }
    }
}
