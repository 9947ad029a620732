/*
 * Forms the top of a three-level tree for COM: one employee's header details and pension flags sit
 * here, a list of EYUValues sits beneath them, and each EYUValues holds a list of EYUNIValues. COM
 * callers build the tree through the Add methods and read it back through the array properties,
 * since each generic list is internal.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{

    [Guid("2CA54D71-1DBE-4D22-876A-7171D2D7DCB7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.EYUAllInformation")]
    public class EYUAllInformation
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public bool ValuesColumnOnly { get; set; }
        public bool OccPenBereavedEnabled { get; set; }
        public string RecentlyBereaved { get; set; }
        public double AnnualPensionAmount { get; set; }
        public bool EnabledAPRB { get; set; }
        public bool FlexDrawdownTaxable { get; set; }
        public bool FlexDrawdownNonTaxable { get; set; }
        public bool FlexiblyAccessingPension { get; set; }
        public bool PensionDeathBenefit { get; set; }
        public bool SeriousIllHealth { get; set; }

        [ComVisible(false)]
        internal List<EYUValues> EYUValues { get; set; }

        /// <summary>
        /// A fresh ArrayList per read; the EYUValues objects in it are the same instances held in
        /// the list, so edits made to them persist.
        /// </summary>
        [ComVisible(true)]
        public ArrayList EYUValuesArray
        {
            get
            {
                return new ArrayList(EYUValues.ToArray());
            }
        }

        public EYUAllInformation()
        {
            EYUValues = new List<EYUValues>();
        }

        [ComVisible(true)]
        public void AddEYUValues(EYUValues eyuVals)
        {
            EYUValues.Add(eyuVals);
        }

        [ComVisible(true)]
        public void RemoveEYUValues(EYUValues eyuVals)
        {
            // Removes the first entry equal to eyuVals; EYUValues does not override Equals, so
            // only the same instance matches, and an absent item is ignored.
            EYUValues.Remove(eyuVals);
        }

        [ComVisible(true)]
        public void ClearEYUValues()
        {
            EYUValues.Clear();
        }
    }
}
