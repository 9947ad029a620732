/*
 * Gathers BACSPaymentScheduleDetailLine rows together with header values for one schedule: a tax
 * year and a month as strings, plus three integer counts. A COM client creates the object through
 * its ProgId, sets the header fields, adds rows one at a time and reads them back through the
 * array property. That property copies the internal list on each read. The rows are held in that
 * list, not in the inherited ArrayList storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;


namespace ReportEngine.Common.ConvertedItems
{
    [Guid("2BD77675-8D86-4D70-A783-859C4B4A7364")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.BACSPaymentSchedules")]
    [ComVisible(true)]
    public class BACSPaymentSchedules : ArrayList
    {
        /// <summary>
        /// The header fields are public and unchecked. Nothing here ties PaymentSchedules,
        /// FilesRequired or FilesOutstanding to the number of rows held.
        /// </summary>
        public string TaxYear;
        public string Month;
        public int PaymentSchedules;
        public int FilesRequired;
        public int FilesOutstanding;

        /// <summary>
        /// Starts the header at empty strings and zero counts, and creates the row list that every
        /// method below needs to be non-null.
        /// </summary>
        public BACSPaymentSchedules()
        {
            this.BACSPaymentDetailLines = new List<ReportEngine.Common.ConvertedItems.BACSPaymentScheduleDetailLine>();
            this.TaxYear = "";
            this.Month = "";
            this.PaymentSchedules = 0;
            this.FilesOutstanding = 0;
            this.FilesRequired = 0;
        }

        [ComVisible(false)]
        internal List<BACSPaymentScheduleDetailLine> BACSPaymentDetailLines { get; set; }

        public System.Collections.ArrayList BACSPaymentDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.BACSPaymentDetailLines.ToArray());
            }
        }

        /// <summary>
        /// Accepts nulls and duplicates. The order of the calls is the order in which the array
        /// property returns the rows.
        /// </summary>
        [ComVisible(true)]
        public void AddBACSPaymentSDetail(BACSPaymentScheduleDetailLine detailLine)
        {
            this.BACSPaymentDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveBACSPaymentDetail(BACSPaymentScheduleDetailLine detailLine)
        {
            // Removes the first entry that is the same object, because the row class defines no
            // Equals. A row with equal field values but a different instance stays.
            this.BACSPaymentDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearBACSPaymentDetails()
        {
            this.BACSPaymentDetailLines.Clear();
        }
    }
}
