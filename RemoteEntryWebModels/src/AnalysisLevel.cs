/*
 * Holds an analysis level and the entries that belong to it, and exposes them to COM. Entries are
 * added one at a time through AddAnalysisLevel, which creates the list on first use. COM callers
 * read the entries as an ArrayList copy, while JSON serialization sees only the typed list. The
 * string mirror of the id lets string-only callers read and write the numeric id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace RemoteEntryWebModels
{
    [Guid("0B1BE812-8A95-4E02-9254-1F4988F14430"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class AnalysisLevel
    {
        [Display(Name = "Analysis Level Id")]
        public long ALID { get; set; }

        /// <summary>
        /// String view of ALID for callers that pass ids as text. Text that does not parse as a
        /// 64-bit integer is ignored, so setting "12a" leaves ALID at its previous value instead of
        /// resetting it to 0.
        /// </summary>
        public string ALID_VB6
        {
            get { return ALID.ToString(); }
            set { long val = 0; if (Int64.TryParse(value, out val)) { ALID = val; } }
        }

        public string PID { get; set; }
        public string SID { get; set; }

        public int ProductID { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// This range is checked only by code that runs annotation validation; assigning a value
        /// directly does not enforce it.
        /// </summary>
        [Range(0, 255)]
        public int LevelNo { get; set; }

        public AnalysisLevelUse LevelUse { get; set; }

        public AnalysisLevel() { }    
     
        [HiddenInput(DisplayValue=false)]     
        public List<AnalysisLevelEntry> AnalysisLevelEntries { get; set; }

        /// <summary>
        /// Returns null rather than an empty list when no entries were added, so callers must check
        /// for null. The ArrayList is a new list each time, so adding to it does not change
        /// AnalysisLevelEntries. JsonIgnore keeps the entries from being serialized twice.
        /// </summary>
        [JsonIgnore]
        public ArrayList AnalysisLevelList
        {
            get
            {
                if (AnalysisLevelEntries == null) { return null; }
                return new ArrayList(AnalysisLevelEntries);
            }
        }

        public void AddAnalysisLevel(AnalysisLevelEntry analysisLevelEntry)
        {
            // Creates the list on first use because the parameterless and field constructors leave
            // it null.
            if (AnalysisLevelEntries == null) { AnalysisLevelEntries = new List<AnalysisLevelEntry>(); }
            AnalysisLevelEntries.Add(analysisLevelEntry);
        }

        public AnalysisLevel(long alid, int? productId, string description, int levelNo, AnalysisLevelUse levelUse)
        {
            this.ALID = alid;
            this.ProductID = productId ?? 0;
            this.Description = description;
            this.LevelNo = levelNo;
            this.LevelUse = levelUse;
        }

        /// <summary>
        /// The chained constructor runs first and sets the level fields; this body then adds the
        /// two string identifiers.
        /// </summary>
        public AnalysisLevel(string sid, string pid, long alid, int? productId, string description, int levelNo, AnalysisLevelUse levelUse) :
            this(alid, productId, description, levelNo, levelUse)
        {
            this.SID = sid;
			this.PID = pid;
        }

   }
}
