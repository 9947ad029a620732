/*
 * Collects employee year-to-date NI detail objects for P60 output and exposes them to COM. The
 * generic list is hidden from COM, so COM callers add entries through AddEmployee and read them
 * through P60DetailsArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ReportEngine.Common.ConvertedItems
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("67E3D1DC-E373-4DF9-AC6B-78F8B99094E5")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("ReportEngineCommon.P60Details")]
    public class P60Details
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public List<EmployeeYTDNIDetails> P60DetailsList { get; set; }

        /// <summary>
        /// Builds a new ArrayList from an array copy of the list on every read, so adding to or
        /// removing from the returned ArrayList does not change P60DetailsList.
        /// </summary>
        public ArrayList P60DetailsArray
        {
            get
            {
                return (new ArrayList(P60DetailsList.ToArray()));
            }
        }

        public P60Details()
        {
            P60DetailsList = new List<EmployeeYTDNIDetails>();
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public void AddEmployee(EmployeeYTDNIDetails NIDetail)
        {
            P60DetailsList.Add(NIDetail);
        }
    }
}
