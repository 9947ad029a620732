/*
 * Holds display settings for the dashboard: branding, initial window state, title, originating
 * application name, tax-year range and help file. The window starts maximized, and both tax-year
 * range keys start at 0.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DaltaRen.UI.Invocation
{
    public class InvocationPresentation
    {
        /// <summary>
        /// Shown as the originating application whenever none has been set.
        /// </summary>
        private const string DEFAULT_ORINATOR = @"Bureau Dashboard";

        #region structures

        public enum DashboardBrandings
        {
            /// <summary>
            /// NONE and E32 are aliases with the same values as None and Earnie32.
            /// </summary>
            None, Custom, Brarozo, Earnie32, NONE = None, E32 = Earnie32
        }

        public enum DashboardTaxYearRanges
        {
            /// <summary>
            /// Stop is an alias for End, so both name the same dictionary key.
            /// </summary>
            Start, End, Stop = End
        }
        #endregion

        #region construction

        public InvocationPresentation()
        {
            InitialState = FormWindowState.Maximized;
            // Both keys are present from the start, so reading TaxYearRange[Start] or [End] never
            // throws, and callers update the values in place.
            taxYearRange = new Dictionary<DashboardTaxYearRanges, int>();
            taxYearRange.Add(DashboardTaxYearRanges.Start, 0);
            taxYearRange.Add(DashboardTaxYearRanges.End, 0);
        }
        #endregion

        #region properties

        public DashboardBrandings Branding { get; set; }

        public FormWindowState InitialState { get; set; }

        public string Title { get; set; }

        private string _originatingApplication { get; set; }
        public string OriginatingApplication
        {
            get
            {
                // Null and "" both fall back, so after setting "" the getter returns "Bureau
                // Dashboard".
                if (this._originatingApplication != null && this._originatingApplication != @"") 
                    return this._originatingApplication;
                else 
                    return DEFAULT_ORINATOR;
            }
            set 
            {
                this._originatingApplication = value;
            }
        }

        private Dictionary<DashboardTaxYearRanges, int> taxYearRange { get; set; }
        /// <summary>
        /// The dictionary cannot be replaced from outside, but its entries can be changed.
        /// </summary>
        public Dictionary<DashboardTaxYearRanges, int> TaxYearRange
        {
            get { return this.taxYearRange; }
        }

        public string Helpfile { get; set; }
        #endregion
    }
}
