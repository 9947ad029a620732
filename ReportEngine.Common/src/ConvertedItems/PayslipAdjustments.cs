/*
 * Keeps a COM-visible map from adjustment id to display text, seeded with id 0 as "<None>". The
 * dictionary itself is hidden from COM, so COM callers change it only through AddAdjustment and
 * RemoveAdjustment.
 */
using System;
using System.Collections.Generic;

namespace ReportEngine.Common.ConvertedItems
{
    [System.Runtime.InteropServices.ProgId("ReportEngineCommon.PayslipAdjustments"),
        System.Runtime.InteropServices.ComVisible(true),
        System.Runtime.InteropServices.Guid("30D48D37-5903-4253-8C93-DECEC33322CD"),
        System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PayslipAdjustments
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Dictionary<int, string> PayAdjustments { get; set; }

        public PayslipAdjustments()
        {
            PayAdjustments = new Dictionary<int, string>();
            AddAdjustment(0, "<None>");
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for an id that is already present, and this
        /// includes 0 straight after construction.
        /// </summary>
        public void AddAdjustment(int id, string value)
        {
            PayAdjustments.Add(id, value);
        }

        /// <summary>
        /// Removing an id that is not present does nothing. Removing 0 drops the "&lt;None&gt;"
        /// entry.
        /// </summary>
        public void RemoveAdjustment(int id)
        {
            PayAdjustments.Remove(id);
        }
    }
}
