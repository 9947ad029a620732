/*
 * Records entries of missing data for employees, one DEAScheduleMissingDetailLine per entry. They
 * are held in an internal List that a COM client fills and empties through the add, remove and
 * clear methods, and reads through the array property. The inherited ArrayList storage is not used
 * for these rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("6873CF82-BBA5-4981-A233-5ABAC90F85FB")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.DEAScheduleMissingData")]
    [ComVisible(true)]
    public class DEAScheduleMissingData : ArrayList
    {
        public DEAScheduleMissingData()
        {
            this.DEAScheduleMissingDetailLines = new List<DEAScheduleMissingDetailLine>();
        }

        [ComVisible(false)]
        internal List<DEAScheduleMissingDetailLine> DEAScheduleMissingDetailLines { get; set; }

        /// <summary>
        /// Returns the DEAScheduleMissingDetailLine rows, copied into a new ArrayList on each read.
        /// COM clients bind to this member name, so renaming it changes the interface they see.
        /// </summary>
        public System.Collections.ArrayList DEAScheduleDetailLineArray
        {
            get
            {
                return new System.Collections.ArrayList(this.DEAScheduleMissingDetailLines.ToArray());
            }
        }

        [ComVisible(true)]
        public void AddDEAMissingDetail(DEAScheduleMissingDetailLine detailLine)
        {
            // Nothing stops the same employee from being added twice; each call appends one row,
            // even when the values repeat.
            this.DEAScheduleMissingDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveDEAMissingDetail(DEAScheduleMissingDetailLine detailLine)
        {
            this.DEAScheduleMissingDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearDEAScheduleMissingDetails()
        {
            // Empties the list. ArrayList copies taken earlier from the array property keep their
            // rows.
            this.DEAScheduleMissingDetailLines.Clear();
        }
    }
}
