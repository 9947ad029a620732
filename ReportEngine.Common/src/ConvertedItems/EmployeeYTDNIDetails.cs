/*
 * Builds an employee's year-to-date NI totals grouped by NI category letter and exposes them to
 * COM as numbered slots. PopulateYTDNIDetails reads the per-period earnings, filters them by
 * period, and folds each period into the slot for its letter. It then pads the dictionary with
 * blank YTDNILetterDetails up to Capacity. Keys run 1, 2, 3 in the order letters are first met, so
 * the newestFirst flag decides which letter gets slot 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    /// <summary>
    /// These are year-to-date NI totals for one category letter. The default NILetter is a single
    /// space, not "", so NILetterCount treats blank letters as unused placeholder slots.
    /// </summary>
    [Guid("5A8E0410-921B-4ABF-B183-34FEA7B79A15")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.YTDNILetterDetails")]
    public class YTDNILetterDetails
    {
        public int EmployeeNumber { get; set; }
        public string NILetter { get; set; }
        /// <summary>
        /// Returns the Tax Year of the record, YYYY format
        /// </summary>
        public int TaxYear { get; set; }
        public double GrossNIable { get; set; }
        public double NIEarnings1A { get; set; }
        public double NIEarnings1B { get; set; }
        public double NIEarnings1C { get; set; }
        public double NIEarnings1D { get; set; }
        public double NIEarnings1E { get; set; }
        public double EmployeeNI { get; set; }
        public double EmployersNI { get; set; }
        public string Scon { get; set; }

        public YTDNILetterDetails()
        {
            EmployeeNumber = 0;
            NILetter = " ";
            TaxYear = 0;
            GrossNIable = 0;
            NIEarnings1A = 0;
            NIEarnings1B = 0;
            NIEarnings1C = 0;
            NIEarnings1D = 0;
            NIEarnings1E = 0;
            EmployeeNI = 0;
            EmployersNI = 0;
            Scon = "";
        }

        /// <summary>
        /// Used by PopulateYTDNIDetails to open a slot for a newly met letter; all totals start at
        /// zero so per-period amounts can be added straight in.
        /// </summary>
        internal YTDNILetterDetails(string niLetter)
        {
            EmployeeNumber = 0;
            NILetter = niLetter;
            TaxYear = 0;
            GrossNIable = 0;
            NIEarnings1A = 0;
            NIEarnings1B = 0;
            NIEarnings1C = 0;
            NIEarnings1D = 0;
            NIEarnings1E = 0;
            EmployeeNI = 0;
            EmployersNI = 0;
            Scon = "";
        }
    }


    [Guid("B0736C1F-4C54-48D0-AA28-49795C6FBB21")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.EmployeeYTDNIDetails")]
    public class EmployeeYTDNIDetails
    {
        /// <summary>
        /// Dictionary containing employees NI details, with corresponding letter letters/
        /// </summary>
        [ComVisible(false)]
        public Dictionary<int, YTDNILetterDetails> EmployeeNIDetails { get; set; }
        /// <summary>
        /// Values come in the dictionary's enumeration order; the objects are shared with
        /// EmployeeNIDetails, so changes made through an element also show in GetEmployeeNIDetails.
        /// </summary>
        public ArrayList EmployeeNIDetailsArrayList
        {
            get
            {
                // This is a copy of the values, so elements are YTDNILetterDetails items.
                return new ArrayList(EmployeeNIDetails.Values.ToArray());
            }
        }
        /// <summary>
        /// letterNo is a dictionary key, not an index. After population, keys run from 1 to
        /// Capacity and 1 is the first letter met. A key that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        public YTDNILetterDetails GetEmployeeNIDetails(int letterNo)
        {
            return EmployeeNIDetails[letterNo];
        }

        /// <summary>
        /// The maximum number of letters which will be held by this employees NI details.
        /// </summary>
        public int Capacity { get; set; }

        public EmployeeYTDNIDetails()
        {
            EmployeeNIDetails = new Dictionary<int, YTDNILetterDetails>();
            Capacity = 4;
        }

        public EmployeeYTDNIDetails(string companyDBLocation, int employeeNo, int taxYear, bool newestFirst = true)
        {
            EmployeeNIDetails = new Dictionary<int, YTDNILetterDetails>();
            Capacity = 4;
            PopulateYTDNIDetails(companyDBLocation, employeeNo, taxYear, newestFirst);
        }

        /// <summary>
        /// maxPeriod limits which periods are summed unless it is 0 or forP60 is true. When
        /// includeNILetterW is false, W periods are folded into A, and when includeNILetterX is
        /// true, the amounts of X periods are added.
        /// </summary>
        public EmployeeYTDNIDetails(string companyDBLocation, int employeeNo, int taxYear, int maxPeriod, bool newestFirst = true, bool includeNILetterW = true, bool includeNILetterX = false, bool forP60 = false)
        {
            EmployeeNIDetails = new Dictionary<int, YTDNILetterDetails>();
            Capacity = 4;
            PopulateYTDNIDetails(companyDBLocation, employeeNo, taxYear, newestFirst, maxPeriod, includeNILetterW, includeNILetterX, forP60);
        }

        public EmployeeYTDNIDetails(int capacity)
        {
            EmployeeNIDetails = new Dictionary<int, YTDNILetterDetails>();
            Capacity = capacity;
        }

        [ComVisible(true)]
        public void AddLetter(int letterNo, YTDNILetterDetails NIDetails)
        {
            // Dictionary.Add throws ArgumentException when letterNo is already a key; the count is
            // not checked against Capacity.
            EmployeeNIDetails.Add(letterNo, NIDetails);
        }

        /// <summary>
        /// Gives the EmployeeNumber of the first non-null slot in enumeration order; LINQ First
        /// throws InvalidOperationException when the dictionary is empty or every value is null.
        /// </summary>
        public int employee { get { return EmployeeNIDetails.Values.First(x => x != null).EmployeeNumber; } }

        /// <summary>
        /// The padding slots hold " ", not "", so blank letters are not counted. Only slots with a
        /// letter give to the count.
        /// </summary>
        public int NILetterCount { get { return EmployeeNIDetails.Values.Count(x => !string.IsNullOrWhiteSpace(x.NILetter)); } }

        /// <summary>
        /// Sums each period's NI figures into one slot per letter. For example, if periods arrive
        /// as 1 and 2 on A, then 3 on M, and maxPeriod is 3, slot 1 is A with periods 1 and 2 added
        /// and slot 2 is M; period 4 onward is skipped.
        /// </summary>
        internal void PopulateYTDNIDetails(string CompanyDBLocation, int employeeNo, int taxYear, bool newestFirst, int maxPeriod = 0, bool includeNILetterW = true, bool includeNILetterX = false, bool forP60 = false)
        {
            PeriodNIEarnings niEarnings = new PeriodNIEarnings(CompanyDBLocation, employeeNo, taxYear);
            // Reversing before the loop changes which letter is met first, and so which letter
            // gets key 1; the summed amounts are the same either way.
            if (newestFirst)
            {
                niEarnings.Reverse();
            }
            foreach (NIEarnings niEarningsForPeriod in niEarnings)
            {
                // maxPeriod 0 means no limit and forP60 ignores the limit; otherwise, with
                // maxPeriod 6, period 7 onward is skipped.
                if (niEarningsForPeriod.PeriodNo <= maxPeriod || maxPeriod == 0 || forP60)
                {
                    // The letter is rewritten before the slot lookup, so W periods are added into
                    // the A slot, or create that slot if A has not been seen yet.
                    if (!includeNILetterW && niEarningsForPeriod.NILetter == "W")
                    {
                        niEarningsForPeriod.NILetter = "A";
                    }
                    // FirstOrDefault on a dictionary yields a default KeyValuePair when no
                    // NILetter matches, and that pair's Value is null, which opens a new slot
                    // below.
                    YTDNILetterDetails existingLetterValues = EmployeeNIDetails.FirstOrDefault(x => x.Value.NILetter == niEarningsForPeriod.NILetter).Value;
                    if (existingLetterValues == null)
                    {
                        // The first period met for a letter supplies the Scon stored for that
                        // slot; later periods with the same letter do not change it.
                        existingLetterValues = new YTDNILetterDetails(niEarningsForPeriod.NILetter) { Scon = niEarningsForPeriod.Scon };
                        if (EmployeeNIDetails.Count < 4)
                        {
                            EmployeeNIDetails.Add(EmployeeNIDetails.Count + 1, existingLetterValues);
                        }
                    }
                    // An X period still opens a slot above, but unless includeNILetterX is true
                    // its amounts are not added, so that slot keeps zero totals.
                    if (includeNILetterX || niEarningsForPeriod.NILetter != "X")
                    {
                        existingLetterValues.GrossNIable += niEarningsForPeriod.GrossNIable;
                        existingLetterValues.NIEarnings1A += niEarningsForPeriod.NIEarnings1A;
                        existingLetterValues.NIEarnings1B += niEarningsForPeriod.NIEarnings1B;
                        existingLetterValues.NIEarnings1C += niEarningsForPeriod.NIEarnings1C;
                        existingLetterValues.NIEarnings1D += niEarningsForPeriod.NIEarnings1D;
                        existingLetterValues.EmployeeNI += niEarningsForPeriod.EmployeeNI;
                        existingLetterValues.EmployersNI += niEarningsForPeriod.EmployersNI;
                    }
                }
            }
            // Keys are consecutive from 1, so Count < index means that index is not yet a key.
            // With two letters found and Capacity 4, keys 3 and 4 get blank details whose NILetter
            // is " ", which NILetterCount skips.
            for (int index = 1; index <= Capacity; index++)
            {
                if (EmployeeNIDetails.Count < index)
                {
                    EmployeeNIDetails.Add(index, new YTDNILetterDetails());
                }
            }
        }
    }
}
