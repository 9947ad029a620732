/*
 * Holds one missing-data entry: an integer employee number and free text, both set by the caller.
 * The text starts as "" so COM readers never see null.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportEngine.Common.ConvertedItems
{
    [Guid("9DCC668C-6B69-4F02-9308-85065CE3BB6F")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DEAScheduleMissingDetailLine
    {
        public int EmployeeNo { get; set; }
        public string MissingData { get; set; }

        public DEAScheduleMissingDetailLine()
        {
            this.EmployeeNo = 0;
            this.MissingData = "";
        }

    }
}
