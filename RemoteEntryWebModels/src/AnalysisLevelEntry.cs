/*
 * Holds one entry of an analysis level. ALID links the entry to its parent level by that level's
 * id, and AEID is the entry's own id. Both ids also have string views for callers that pass ids as
 * text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace RemoteEntryWebModels
{
    [Guid("1CC3216F-4CEB-4513-854D-7682DC094187"), ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class AnalysisLevelEntry
    {
        [Display(Name = "Analysis Level Entry Id")]
        public long AEID { get; set; }

        /// <summary>
        /// Text that does not parse as a 64-bit integer is ignored, leaving AEID unchanged. For
        /// example, "" keeps the previous id.
        /// </summary>
        public string AEID_VB6
        {
            get { return AEID.ToString(); }
            set { long val = 0; if (Int64.TryParse(value, out val)) { AEID = val; } }
        }

        [Display(Name = "Analysis Level Id")]
        public long ALID { get; set; }

        /// <summary>
        /// String view of the parent level id, with the same parse rule: unparsable text leaves
        /// ALID as it was.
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

        public AnalysisLevelEntry(){ }

        public AnalysisLevelEntry(long aeid, long alid, int? productId, string description)
        {
            this.AEID = aeid;
            this.ALID = alid;
            this.ProductID = productId ?? 0;
            this.Description = description;
        }

        /// <summary>
        /// Runs the four-value constructor first, so ProductID is still 0 when a null product id is
        /// passed.
        /// </summary>
        public AnalysisLevelEntry(string sid, string pid, long aeid, long alid, int? productId, string description) :
            this(aeid, alid, productId, description)
        {
			this.SID = sid;
			this.PID = pid;
        }

    }
}
