/*
 * Holds one row for an analysis level or department entry. EntryType tells which kind it is, and
 * EntryId and Description identify it. AnalysisLevelId gives the analysis level it is tied to; the
 * parameterless constructor leaves all of these at their defaults.
 */
using System;
using RemoteEntryWebModels;

namespace RemotePayrollEntryComponents.UI.Windows_Application
{
    internal class AnalysisLevelOrDepartmentEntryViewModel
    {
        public AnalysisLevelOrDepartmentEntryViewModel(AnalysisLevelUse entryType, Int64 entryid, string description, Int64 analysisLevelId)
        {
            EntryType = entryType;
            EntryId = entryid;
            Description = description;
            AnalysisLevelId = analysisLevelId;
        }

        public AnalysisLevelOrDepartmentEntryViewModel()
        {
        }

        public AnalysisLevelUse EntryType { get; set; }
        public Int64 EntryId { get; set; }
        public string Description { get; set; }
        public Int64 AnalysisLevelId { get; set; }
    }
}
