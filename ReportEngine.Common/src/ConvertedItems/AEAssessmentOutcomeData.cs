/*
 * Holds assessment outcome lines that a COM client adds, removes and clears through the three
 * visible methods, while .NET code reaches the same List directly through
 * AEAssessOutcomeDetailLines. The lines live in that list, not in the inherited ArrayList storage,
 * so base members such as Count and the indexer see none of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;


namespace ReportEngine.Common.ConvertedItems
{
    [Guid("8c2923e6-eeb9-459e-9d89-57a53007b12b")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ReportEngineCommon.AEAssessmentOutcomeData")]
    [ComVisible(true)]
    public class AEAssessmentOutcomeData : ArrayList
    {
        public AEAssessmentOutcomeData()
        {
            this.AEAssessOutcomeDetailLines = new List<ReportEngine.Common.ConvertedItems.AEAssessOutcomeDetailLine>();
        }

        [ComVisible(false)]
        public List<AEAssessOutcomeDetailLine> AEAssessOutcomeDetailLines { get; set; }

        [ComVisible(true)]
        public void AddAEAssessOutcomeDetail(AEAssessOutcomeDetailLine detailLine)
        {
            this.AEAssessOutcomeDetailLines.Add(detailLine);
        }

        [ComVisible(true)]
        public void RemoveAEAssessOutcomeDetail(AEAssessOutcomeDetailLine detailLine)
        {
            // List.Remove matches by reference, since the line class defines no Equals of its own.
            // A line that is not held is ignored without error, and when a line was added twice
            // only its first occurrence goes.
            this.AEAssessOutcomeDetailLines.Remove(detailLine);
        }

        [ComVisible(true)]
        public void ClearAEAssessOutcomeDetails()
        {
            this.AEAssessOutcomeDetailLines.Clear();
        }
    }
}
