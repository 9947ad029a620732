/*
 * Holds rows for an NI adjustment report for COM clients. NiAdjReportData keeps an internal list
 * of NiAdjDetailLine rows, and each row is thirteen generic text columns plus a title and the
 * employee and employer adjustment texts. Rows are added, removed and cleared through the methods
 * and read back as a fresh ArrayList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("A2F4B4BB-0F73-4A52-9DF9-EEF22713E9A2")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [ProgId("ReportEngineCommon.NiAdjReportData")]
    public class NiAdjReportData : ArrayList
    {
        /// <summary>
        /// Rows live here, separate from the ArrayList contents the class inherits; COM reaches
        /// them only through NiAdjDetailLineArray and the three methods.
        /// </summary>
        [ComVisible(false)]
        internal List<NiAdjDetailLine> NiAdjDetailLines { get; set; }

        public NiAdjReportData()
        {
            NiAdjDetailLines = new List<NiAdjDetailLine>();
        }

        public ArrayList NiAdjDetailLineArray
        {
            get { return new ArrayList(NiAdjDetailLines.ToArray()); }
        }

        [ComVisible(true)]
        public void AddNIAdjDetail(NiAdjDetailLine detailLine)
        {
            NiAdjDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveNiAdjDetail(NiAdjDetailLine detailLine)
        {
            // Removes the first row that is the same instance, since NiAdjDetailLine does not
            // override Equals; an absent row is ignored.
            NiAdjDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearNIAdjDetails()
        {
            NiAdjDetailLines.Clear();
        }
    }

    [Guid("EADBC355-6465-445A-A28C-7E54522000CD")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class NiAdjDetailLine
    {
        public string Col1 { get; set; }
        public string Col2 { get; set; }
        public string Col3 { get; set; }
        public string Col4 { get; set; }
        public string Col5 { get; set; }
        public string Col6 { get; set; }
        public string Col7 { get; set; }
        public string Col8 { get; set; }
        public string Col9 { get; set; }
        public string Col10 { get; set; }
        public string Col11 { get; set; }
        public string Col12 { get; set; }
        public string Col13 { get; set; }
        public string Title { get; set; }
        public string AdjEes { get; set; }
        public string AdjErs { get; set; }

        /// <summary>
        /// Every value is text and starts as "", so an unfilled column prints blank instead of
        /// being null.
        /// </summary>
        public NiAdjDetailLine()
        {
            Col1 = "";
            Col2 = "";
            Col3 = "";
            Col4 = "";
            Col5 = "";
            Col6 = "";
            Col7 = "";
            Col8 = "";
            Col9 = "";
            Col10 = "";
            Col11 = "";
            Col12 = "";
            Col13 = "";
            Title = "";
            AdjEes = "";
            AdjErs = "";
        }
    }

}
