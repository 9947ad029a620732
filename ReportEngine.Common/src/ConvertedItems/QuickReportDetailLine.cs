/*
 * Holds a generic report row of ten columns alongside EmployeeNo, grouping and period fields. Each
 * column has a ColumnNIsText flag, a text slot and a numeric slot. ColumnIsText reads those flags
 * by column number, so callers can loop over columns instead of naming each property. The text and
 * numeric slots are independent: setting one does not clear the other, and the flag does not
 * change when either is set.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("001846AD-7639-440E-865A-7EE74AD5B7B2")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class QuickReportDetailLine
    {
        public int EmployeeNo { get; set; }
        /// <summary>
        /// Column1 to Column10 repeat the same three properties. Adding an eleventh column means
        /// adding its three properties, its constructor defaults and a matching case in
        /// ColumnIsText; otherwise ColumnIsText(11) keeps returning false.
        /// </summary>
        public Boolean Column1IsText { get; set; }
        public string Column1Text { get; set; }
        public double Column1Numeric { get; set; }
        public Boolean Column2IsText { get; set; }
        public string Column2Text { get; set; }
        public double Column2Numeric { get; set; }
        public Boolean Column3IsText { get; set; }
        public string Column3Text { get; set; }
        public double Column3Numeric { get; set; }
        public Boolean Column4IsText { get; set; }
        public string Column4Text { get; set; }
        public double Column4Numeric { get; set; }
        public Boolean Column5IsText { get; set; }
        public string Column5Text { get; set; }
        public double Column5Numeric { get; set; }
        public Boolean Column6IsText { get; set; }
        public string Column6Text { get; set; }
        public double Column6Numeric { get; set; }
        public Boolean Column7IsText { get; set; }
        public string Column7Text { get; set; }
        public double Column7Numeric { get; set; }
        public Boolean Column8IsText { get; set; }
        public string Column8Text { get; set; }
        public double Column8Numeric { get; set; }
        public Boolean Column9IsText { get; set; }
        public string Column9Text { get; set; }
        public double Column9Numeric { get; set; }
        public Boolean Column10IsText { get; set; }
        public string Column10Text { get; set; }
        public double Column10Numeric { get; set; }
        /// <summary>
        /// GroupOn, GroupOnName, PayrollDate and PeriodNo are set by the caller. Nothing here sorts
        /// or groups rows by them, and PayrollDate stays a string with no format enforced.
        /// </summary>
        public int GroupOn { get; set; }
        public string GroupOnName { get; set; }
        public string PayrollDate { get; set; }
        public int PeriodNo { get; set; }

        /// <summary>
        /// Every column starts flagged as text, with empty text and a zero number, so an untouched
        /// column reads as blank text. No string property starts null, which keeps COM readers from
        /// seeing null values.
        /// </summary>
        public QuickReportDetailLine()
        {
            this.EmployeeNo = 0;
            this.Column1IsText = true;
            this.Column1Text = "";
            this.Column1Numeric = 0;
            this.Column2IsText = true;
            this.Column2Text = "";
            this.Column2Numeric = 0;
            this.Column3IsText = true;
            this.Column3Text = "";
            this.Column3Numeric = 0;
            this.Column4IsText = true;
            this.Column4Text = "";
            this.Column4Numeric = 0;
            this.Column5IsText = true;
            this.Column5Text = "";
            this.Column5Numeric = 0;
            this.Column6IsText = true;
            this.Column6Text = "";
            this.Column6Numeric = 0;
            this.Column7IsText = true;
            this.Column7Text = "";
            this.Column7Numeric = 0;
            this.Column8IsText = true;
            this.Column8Text = "";
            this.Column8Numeric = 0;
            this.Column9IsText = true;
            this.Column9Text = "";
            this.Column9Numeric = 0;
            this.Column10IsText = true;
            this.Column10Text = "";
            this.Column10Numeric = 0;
            this.GroupOn = 0;
            this.GroupOnName = "";
            this.PayrollDate = "";
            this.PeriodNo = 0;
        }

        /// <summary>
        /// Maps a column number to its flag through the switch below, with no other lookup. For
        /// example, ColumnIsText(3) returns Column3IsText, which is true unless a caller changed it
        /// after construction.
        /// </summary>
        public bool ColumnIsText(int columnNo)
        {
            switch (columnNo)
            {
                case 1:
                    return this.Column1IsText;
                case 2:
                    return this.Column2IsText;
                case 3:
                    return this.Column3IsText;
                case 4:
                    return this.Column4IsText;
                case 5:
                    return this.Column5IsText;
                case 6:
                    return this.Column6IsText;
                case 7:
                    return this.Column7IsText;
                case 8:
                    return this.Column8IsText;
                case 9:
                    return this.Column9IsText;
                case 10:
                    return this.Column10IsText;
                // Any number outside 1 to 10, such as 0 or 11, returns false rather than raising
                // an error, so an out-of-range column reads as not text. Callers that need to tell
                // that apart from a numeric column must check the range themselves.
                default:
                    return false;
            }
        }
    }
}
